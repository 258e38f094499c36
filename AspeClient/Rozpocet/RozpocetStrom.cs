/*
 * Runs the budget tree's selection, keyboard, context-menu and node-creation behaviour, and keeps
 * the detail panel, the module control and the background refresh in step with the selected node.
 * A selection change passes through TreeViewBeforeSelect, which can veto it, stops the refresh
 * thread and saves pending calculations. TreeViewAfterSelect then reloads the detail and
 * synchronises the module before restarting the refresh thread. The "Create" menu is built by
 * ZalozitNovyPopUp, which filters each candidate through KontrolaAPrirazeniMenuCommand and
 * attaches a TagMenu to it. Clicking an item goes through OnZalozitNovy to ZalozNovouSUdanimTypu,
 * which inserts an unsaved italic placeholder node and selects it. The flags BlokovaniSelectu,
 * CtiData and PrenacteniStromu are shared state that changes how the select handlers behave.
 */
using System;
using System.Data;
using System.Text;
using System.Windows.Forms;
using System.Drawing;

using AspeClient;
using AspeClient.modulAspe;
using AspeClient.SdileneCtrls;

using AspeClient.SdileneCtrls.MR;


using Crownwood.Magic.Menus;
using C1.Win.C1TrueDBGrid;
using AspeSdilene;
using AspeSdilene.Enums;
using AspeServer.Interface;


using AspeClient.Tools;
using static AspeClient.Tools.SdileneObjekty;


using AspeClient.Rozpocet.ucUdaje;
using AspeClient.Rozpocet.ucUdaje.PR;

namespace AspeClient.Rozpocet
{
    public partial class RozpocetStrom : QuareNia.SdileneCtrls.Harmonogramy.TreeViewACasOsa
    {
        #region TreeView eventy
        /// <summary>
        /// Runs before the selection moves. When the node being left is the root and the detail
        /// shows contract data, its change flag is copied into ZmenaDod and the root label is
        /// reloaded. A user-driven change is vetoed while the top-level window shows the wait
        /// cursor. Otherwise the refresh thread is stopped and pending calculations are saved;
        /// TreeViewAfterSelect restarts the thread at its end.
        /// </summary>
        private void TreeViewBeforeSelect(object sender, TreeViewCancelEventArgs e)
        {
            // Parent == null identifies the root node, which is the only node whose detail control
            // is cast to UdajeZakazka here.
            if (this.selectedPreviously != null && this.selectedPreviously.Parent == null && ucBaseStrongRef != null && ucBaseStrongRef is UdajeZakazka)
            {
                ZmenaDod = ((UdajeZakazka)ucBaseStrongRef)._boolJezmenaJRBU;
                _modulRozpocetControlRef.NactiZnackaNazevZakStrom();
            }

            // Selections made from code by assigning SelectedNode report TreeViewAction.Unknown,
            // so the wait-cursor veto below applies only to mouse, keyboard and similar user
            // actions.
            if (e.Action != TreeViewAction.Unknown)
            {
                Control parent = this;

                // Climbs to the top-level control. The loop stops on a control with no parent, so
                // parent is never null after it.
                while (parent.Parent != null)
                {
                    parent = parent.Parent;
                }

                //Nic nedělat, pokud nemám aktivní vstup hlavním oknem
                if (parent != null && parent.Cursor == Cursors.WaitCursor)
                {
                    e.Cancel = true;
                    return;
                }

                // Another handler of the same event may already have cancelled the selection; in
                // that case the save below is skipped.
                if (e.Cancel)
                {
                    return;
                }
            }

            // Reached for every selection that goes ahead, so a cancel set earlier by another
            // handler for an Unknown action is overridden here.
            e.Cancel = false;

            // The refresh thread is stopped before saving, so the save does not run alongside a
            // background refresh of the tree.
            this.UzavriRefreshThread();
            _modulRozpocetControlRef.SaveNaKalkulacich(true);
        }

        /// <summary>
        /// When PrenacteniStromu is set, the handler only rebuilds the tree and returns to the top
        /// node. Otherwise, unless BlokovaniSelectu is set, it shows the wait cursor and sets
        /// CtiData when the node type differs from the previous node. It then reloads the detail
        /// through AktualizujZmenuVybrane. In every case that reaches the end, it synchronises the
        /// module, highlights the schedule and restarts the refresh thread.
        /// </summary>
        private void TreeViewAfterSelect(object sender, TreeViewEventArgs e)
        {
            bool isCursorZmenen = false;

            if (PrenacteniStromu)
            {
                // The flag is cleared before the tree is refreshed, so selection events raised by
                // the assignments below take the normal path instead of re-entering this branch.
                PrenacteniStromu = false;

                this.SelectedNode = this.TopNode;
                this.RefresniStrom();

                // Assigned again after RefresniStrom so the selection points at the top node as it
                // exists after the refresh.
                this.SelectedNode = this.TopNode;
                return;
            }

            if (this.BlokovaniSelectu == false)
            {
                // WaitingCursor returns false when the window already showed the wait cursor. In
                // that case the cursor is not restored below and stays with whoever set it.
                isCursorZmenen = WaitingCursor(this, true);

                this.CtiData = false;

                if (e.Node == null)
                {
                    return;
                }

                Uzel uTag = (Uzel)e.Node.Tag;

                // PR is only a placeholder default; when nothing was selected before, the null
                // test below already sets CtiData. Example: previous Obj and new PR gives CtiData
                // true; previous PR and new PR gives false.
                TYP_UZLU TypPred = TYP_UZLU.PR;
                if (this.selectedPreviously != null)
                {
                    TypPred = ((Uzel)this.selectedPreviously.Tag).TypUzlu;
                }

                if (this.selectedPreviously == null || TypPred != uTag.TypUzlu)
                {
                    CtiData = true;
                }

                // Stays set while AktualizujZmenuVybrane runs, so selection changes it causes skip
                // this block and right-clicks in TreeViewMouseDown are ignored. CtiData is cleared
                // right after, so it only applies to this one detail reload.
                BlokovaniSelectu = true;

                this.AktualizujZmenuVybrane();

                BlokovaniSelectu = false;
                CtiData = false;

                if (isCursorZmenen)
                {
                    WaitingCursor(this, false);
                }

                // Keyboard navigation can leave focus elsewhere, so it is moved back to the tree
                // to keep arrow keys working.
                if (!this.Focused && e.Action == TreeViewAction.ByKeyboard)
                {
                    this.Focus();
                }

            }

            // Runs even when BlokovaniSelectu is set, so nested selections made during a detail
            // reload still synchronise the module.
            Uzel nextTag = (Uzel)e.Node.Tag;

            _modulRozpocetControlRef.synchroNastav(nextTag.Kod, nextTag.TypUzlu);

            this._modulRozpocetControlRef.ZvyrazneniHarmonogramu();

            this.OtevriRefreshThread();
        }

        /// <summary>
        /// Selects the given control only when it is a direct child of the module control;
        /// ControlCollection.Contains does not search nested controls. Returns whether the control
        /// was activated.
        /// </summary>
        public bool ActivateControl1(Control active)
        {
            if (_modulRozpocetControlRef.Controls.Contains(active) == true)
            {
                active.Select();
                _modulRozpocetControlRef.ActiveControl = active;
                return true;
            }
            else
                return false;
        }

        #endregion

        #region pomoci metody
        private void RozpocetStrom_Resize(object sender, EventArgs e)
        {
            // Realigns the grid with the tree's new size.
            AktualizujGrid();
        }
        #endregion
        #region Keyboard podpora
        /// <summary>
        /// Divide (numeric keypad /) collapses the selected node, F12 shows diagnostic codes, F7
        /// passes the tree's window handle to SkryjSB, F5 rebuilds the tree and Delete runs the
        /// delete handler with null event arguments.
        /// </summary>
        private void TreeViewKeyDown(object sender, KeyEventArgs e)
        {

            Keys key = e.KeyCode;
            switch (key)
            {
                case Keys.Divide:
                    if (this.SelectedNode != null)
                    {
                        this.SelectedNode.Collapse();
                    }
                    break;

                case Keys.F12:

                    // Reads the selected node's Uzel tag. GetNodeCount(false) counts direct
                    // children only, and GetNodeCount(true) counts all descendants.
                    Uzel tag = (Uzel)this.SelectedNode.Tag;
                    MessageBox.Show(String.Format(
                        "KodRStrom: {0} \r\n KodPredchudceRStrom: {1}\r\n Kod: {2} \r\n PocetNasledniku:{3} ({4})",
                    tag.KodRStrom, tag.KodPredchudceRStrom, tag.Kod, this.SelectedNode.GetNodeCount(false), this.SelectedNode.GetNodeCount(true)));
                    break;

                case Keys.F7:
                    {
                        SkryjSB(this.Handle);
                        break;
                    }
                case Keys.F5:
                    {
                        this.VytvorStrom();
                    }
                    break;

                case Keys.Delete:
                    OnSmazatPolozkuStromu(sender, null);
                    break;

            }
        }
        #endregion

        #region pop-up menu
        /// <summary>
        /// Builds the "Create" menu for node tn. The root item is disabled without write
        /// permission. For a saved node the user may write to, the first phase adds child items for
        /// each allowed successor type. The second phase adds same-level items for the node's own
        /// type, anchored on tn.Parent. An Obj node also gets an "insert above object" item. The
        /// root is disabled when no child item was added.
        /// </summary>
        [Modify("XA", "9.11.2004", TypUpravy.Udelat, Popis = "")]
        [Modify("XB", "3.2.2005", TypUpravy.Udelat, Popis = "Opraveno generovani menu pro pridavani PR a navazujicich PR")]
        [Modify("XB", "26.5.2005", TypUpravy.Udelat, Popis = "predelana fce kvuli polozkam rozpoctu zadavanych dodatkem")]
        public MenuCommand ZalozitNovyPopUp(TreeNode tn)
        {

            //založení ikony
            ImageList imageList = new ImageList();
            // The image list holds a single icon, which the root item uses through index 0.
            imageList.Images.Add(Properties.Resources.aspe_ikony_11);

            MenuCommand mc = new MenuCommand(StringResource.VratString("strCreate"), imageList, 0);
            mc.Enabled = GlobalObj.PravoZapisu;

            Uzel u = (Uzel)tn.Tag;

            MenuCommand mcObjekt = null;
            MenuCommand mcSDaPR = null;
            MenuCommand mcPR = null;
            MenuCommand mcMilnik = null;
            MenuCommand mcDodatkyPR = null;
            MenuCommand mcInsertObj = null;// nadřazení stavby nad objekt


            // A KodRStrom of -1 skips both phases. Example: an Obj node with KodRStrom -1 never
            // creates mcInsertObj, so the menu ends empty and the root is disabled.
            if (u.KodRStrom != -1)
            {
                if (AktualniV.Varianta.IVar.PravoAktualnihoUzivaka_Zapis)
                {
                    // Prvky lists the child types allowed for this node type, and
                    // typprvniNaslednik is the type of the node's existing first child.
                    // KontrolaAPrirazeniMenuCommand uses both to decide which items are added or
                    // enabled.
                    TYP_UZLU[] Prvky = ((IRstrom)AktualniV.Varianta.IVar).VratMozneTypyNasledniku((int)u.TypUzlu);

                    TYP_UZLU typprvniNaslednik = ((IRstrom)AktualniV.Varianta.IVar).VratPouzityTypPrvnihoNaslednika(u.KodRStrom);

                    // Only Obj nodes get the insert-above-object item; its click handler is
                    // attached near the end of the method.
                    if (u.TypUzlu == TYP_UZLU.Obj)
                    {
                        mcInsertObj = new MenuCommand(StringResource.VratString("strInsertObject"), base.ImageList, ImgListIndexPodleTypuUzlu(TYP_UZLU.Obj));
                        mcInsertObj.Enabled = pravoObjNew && GlobalObj.PravoZapisu;
                    }


                    if (u != null)
                    {
                        // The item variables are cleared on each pass, so the adding calls after
                        // the switch only see commands built for the current type p. Null commands
                        // are skipped by KontrolaAPrirazeniMenuCommand.
                        foreach (TYP_UZLU p in Prvky)
                        {
                            mcObjekt = null;
                            mcSDaPR = null;
                            mcMilnik = null;
                            mcDodatkyPR = null;
                            mcPR = null;

                            switch (p)
                            {
                                case TYP_UZLU.Obj:
                                    if (u.TypUzlu == TYP_UZLU.Etapa)
                                    {
                                        mcObjekt = new MenuCommand(StringResource.VratString("strObject"), base.ImageList, this.ImgListIndexPodleTypuUzlu(p));
                                    }
                                    else
                                    {
                                        mcObjekt = new MenuCommand(StringResource.VratString("strPodObject"), base.ImageList, this.ImgListIndexPodleTypuUzlu(p));
                                    }

                                    mcObjekt.Enabled = pravoObjNew && GlobalObj.PravoZapisu;

                                    break;

                                case TYP_UZLU.SD:

                                    // Building parts are offered only when the tree is not in the
                                    // view without SD.
                                    if (_ZobrazeniBezSD == false)
                                    {
                                        mcSDaPR = new MenuCommand(StringResource.VratString("strBuildingPart"), base.ImageList, this.ImgListIndexPodleTypuUzlu(p));
                                        mcSDaPR.Enabled = pravoSDaPRNew && GlobalObj.PravoZapisu;
                                    }
                                    break;

                                case TYP_UZLU.PR:
                                    // A node whose parent is a PR gets no PR child items; continue
                                    // skips the adding calls for this type.
                                    if (((Uzel)tn.Parent.Tag).TypUzlu == TYP_UZLU.PR)
                                        continue;
                                    if (u.TypUzlu == TYP_UZLU.PR)
                                    {
                                        mcPR = new MenuCommand(StringResource.VratString("strFollowUpBudgetItem"),
                                            base.ImageList, this.ImgListIndexPodleTypuUzlu(p));
                                        // The TORLADOR flag selects which resource text labels the
                                        // addition item.
                                        mcDodatkyPR = new MenuCommand(ModulASPESpravce.TORLADOR ? StringResource.VratString("strNavazPOlZmenSt") : StringResource.VratString("strFollowUpBudgetItem_addition"),
                                            base.ImageList, this.ImgListIndexPodleTypuUzlu(p));
                                    }
                                    else
                                    {
                                        mcPR = new MenuCommand(StringResource.VratString("strBudgetItem"),
                                            base.ImageList, this.ImgListIndexPodleTypuUzlu(p));
                                        mcDodatkyPR = new MenuCommand(ModulASPESpravce.TORLADOR ? StringResource.GetString("strPolRozpZmStavby") : StringResource.VratString("strBudgetItem_addition"),
                                            base.ImageList, this.ImgListIndexPodleTypuUzlu(p));
                                    }


                                    mcPR.Enabled = pravoSDaPRNew && GlobalObj.PravoZapisu;
                                    // The addition item also requires unclosed additions above
                                    // this node, as reported by
                                    // JsouNeuzavreneDodatkyNadPolozkouRozpoctu.
                                    mcDodatkyPR.Enabled = pravoSDaPRNew && GlobalObj.PravoZapisu && AktualniV.Varianta.IVar.JsouNeuzavreneDodatkyNadPolozkouRozpoctu(((Uzel)tn.Tag).KodRStrom);
                                    // nesmí se zakládat PR<u typu skupina_polozek> nad položkou, která nemá DPH nebo nemá žádný dodatek
                                    if (u.TypUzlu == TYP_UZLU.PR && (bool)((IRstrom)AktualniV.Varianta.IVar).VratVlastnost("skupina_polozek") == true)
                                    {
                                        // Reads pol_dod and k_dodatek of this item by its Kod. The
                                        // group type comes from the current row of the detail
                                        // control. If typ_skupina is not numeric, TryParse leaves
                                        // skRown at 0.
                                        DataSet dsPRTypSkupina;
                                        dsPRTypSkupina = AktualniV.Varianta.IVar.ProvedPrikazVracejiciData("select pol_dod, k_dodatek from r_polozky where kod = " + u.Kod);
                                        int skRown = 0;
                                        int.TryParse((ucBaseStrongRef as ucUdajeBase).VetaDT.Rows[0]["typ_skupina"].ToString(), out skRown);
                                        // For these three group types the addition item is
                                        // disabled when the item has no k_dodatek or its pol_dod
                                        // is false.
                                        if (skRown == (int)TYP_Skupiny_PR_SK.SkRownCast || skRown == (int)TYP_Skupiny_PR_SK.SkRownCelek || skRown == (int)TYP_Skupiny_PR_SK.SkRownVykaz)
                                        {
                                            if (dsPRTypSkupina.Tables[0].Rows[0]["k_dodatek"] == null || dsPRTypSkupina.Tables[0].Rows[0]["k_dodatek"] == DBNull.Value || (bool)dsPRTypSkupina.Tables[0].Rows[0]["pol_dod"] == false)
                                            {
                                                mcDodatkyPR.Enabled = false;
                                            }

                                        }
                                    }
                                    break;


                                case TYP_UZLU.Milnik:

                                    // Milestones are offered only in the MR module and only in the
                                    // view without SD.
                                    if (this._ZobrazeniBezSD && AspeClient.Tools.SdileneObjekty.BeziciModul == TYP_MODULU.MR)
                                    {
                                        mcMilnik = new MenuCommand(StringResource.VratString("strMilnikItem"),
                                            base.ImageList, this.ImgListIndexPodleTypuUzlu(p));
                                        mcMilnik.Enabled = GlobalObj.PravoZapisu;
                                    }
                                    break;

                                case TYP_UZLU.Harmonogram:
                                    // Schedule successors produce no menu item.
                                    break;

                            }//p

                            // The order of these calls fixes the menu order: object, building
                            // part, budget item, addition, milestone. Only the addition is passed
                            // with dodatkem true.
                            KontrolaAPrirazeniMenuCommand(ref mc, mcObjekt, typprvniNaslednik, p, tn);

                            KontrolaAPrirazeniMenuCommand(ref mc, mcSDaPR, typprvniNaslednik, p, tn);

                            KontrolaAPrirazeniMenuCommand(ref mc, mcPR, typprvniNaslednik, p, tn);
                            KontrolaAPrirazeniMenuCommand(ref mc, mcDodatkyPR, typprvniNaslednik, p, tn, true);
                            KontrolaAPrirazeniMenuCommand(ref mc, mcMilnik, typprvniNaslednik, p, tn);
                        }//foreach

                        // Second phase: items for creating a sibling of tn. Each is anchored on
                        // tn.Parent with stejna_uroven true, so the new node is placed beside tn.
                        mcObjekt = null;
                        mcSDaPR = null;
                        mcPR = null;
                        mcDodatkyPR = null;

                        switch (u.TypUzlu)
                        {
                            case TYP_UZLU.Obj:
                                mcObjekt = new MenuCommand(StringResource.VratString("strObject"), base.ImageList, this.ImgListIndexPodleTypuUzlu(u.TypUzlu));
                                mcObjekt.Enabled = pravoObjNew && GlobalObj.PravoZapisu;
                                break;

                            case TYP_UZLU.SD:
                                mcSDaPR = new MenuCommand(StringResource.VratString("strBuildingPart"), base.ImageList, this.ImgListIndexPodleTypuUzlu(u.TypUzlu));
                                mcSDaPR.Enabled = pravoSDaPRNew && GlobalObj.PravoZapisu;

                                break;

                            case TYP_UZLU.PR:
                                // Breaking here leaves both PR items null, so a PR whose parent is
                                // a PR gets no same-level PR item.
                                if (((Uzel)tn.Parent.Tag).TypUzlu == TYP_UZLU.PR)
                                {
                                    break;
                                }
                                mcPR = new MenuCommand(StringResource.VratString("strBudgetItem"),
                                    base.ImageList, this.ImgListIndexPodleTypuUzlu(u.TypUzlu));
                                mcDodatkyPR = new MenuCommand(ModulASPESpravce.TORLADOR ? StringResource.GetString("strPolRozpZmStavby") : StringResource.VratString("strBudgetItem_addition"),
                                    base.ImageList, this.ImgListIndexPodleTypuUzlu(u.TypUzlu));
                                mcPR.Enabled = pravoSDaPRNew && GlobalObj.PravoZapisu;
                                mcDodatkyPR.Enabled = pravoSDaPRNew && GlobalObj.PravoZapisu && AktualniV.Varianta.IVar.JsouNeuzavreneDodatkyNadPolozkouRozpoctu(((Uzel)tn.Tag).KodRStrom);
                                break;

                            // A Dodatek node reuses mcPR for its sibling item. It is added with
                            // dodatkem false, so its TagMenu carries type Dodatek and clicking it
                            // creates another addition.
                            case TYP_UZLU.Dodatek:
                                mcPR = new MenuCommand(ModulASPESpravce.TORLADOR ? StringResource.GetString("strZmenaStavby") : StringResource.VratString("strAddition"),
                                    base.ImageList, this.ImgListIndexPodleTypuUzlu(u.TypUzlu));
                                mcPR.Enabled = GlobalObj.PravoZapisu;
                                break;
                        }
                        KontrolaAPrirazeniMenuCommand(ref mc, mcObjekt, typprvniNaslednik, u.TypUzlu, tn.Parent, false, true);
                        KontrolaAPrirazeniMenuCommand(ref mc, mcSDaPR, typprvniNaslednik, u.TypUzlu, tn.Parent, false, true);
                        KontrolaAPrirazeniMenuCommand(ref mc, mcPR, typprvniNaslednik, u.TypUzlu, tn.Parent, false, true);
                        KontrolaAPrirazeniMenuCommand(ref mc, mcDodatkyPR, typprvniNaslednik, u.TypUzlu, tn.Parent, true, true);
                    }
                }
            }

            //nad objekt

            if (mcInsertObj != null)
            {
                // Added last and outside KontrolaAPrirazeniMenuCommand, so none of its checks
                // apply. Its Tag is the string "InsertObj" rather than a TagMenu, and
                // SestaveniGlobalnihoMenuNovy passes that string on to the toolbar.
                mcInsertObj.Click += new EventHandler(OnZalozitNadobjekt);
                mcInsertObj.Tag = "InsertObj";
                mcInsertObj.Enabled =
                    pravoObjNew && AspeClient.modulAspe.GlobalObj.PravoZapisu;
                mc.MenuCommands.Add(mcInsertObj);
            }
            // Example: a node whose allowed successors are only Harmonogram gets no items, so the
            // root item is disabled.
            if (mc.MenuCommands.Count == 0)
                mc.Enabled = false;

            return mc;
        }

        /// <summary>
        /// Adds pridavam under zalozitNovy after applying the tree's structure rules, and does
        /// nothing when either command is null. Each rule either drops the item by returning or
        /// only disables it. Disabled items are still added to the menu. The TagMenu attached here
        /// is what OnZalozitNovy later reads to create the node.
        /// </summary>
        private void KontrolaAPrirazeniMenuCommand(ref MenuCommand zalozitNovy, MenuCommand pridavam, TYP_UZLU prvniNaslednik, TYP_UZLU moznyNaslednik, TreeNode tn, bool dodatkem = false, bool stejna_uroven = false)
        {
            if (zalozitNovy != null && pridavam != null)
            {
                TreeNode tnThis = tn;
                Uzel Thist = (Uzel)tnThis.Tag;

                // The handler is attached before any rule can return, so a dropped item also
                // carries it but is never shown.
                pridavam.Click += new EventHandler(OnZalozitNovy);

                // An Obj node whose first child is an object only accepts object and milestone
                // items. Example: an SD candidate returns here and is not added.
                if (Thist.TypUzlu == TYP_UZLU.Obj && prvniNaslednik == TYP_UZLU.Obj
                    && moznyNaslednik != TYP_UZLU.Obj && moznyNaslednik != TYP_UZLU.Milnik)
                    return;
                //jde o etapu která je předcí jiného objektu, nelze před jiný objekt vložit etapu

                if (moznyNaslednik == TYP_UZLU.Obj && prvniNaslednik != TYP_UZLU.Obj && prvniNaslednik != TYP_UZLU.Unspecified && stejna_uroven == false)
                {
                    pridavam.Enabled = false;
                }
                //jde o etapu, která není předci ostatních, nelze na ostatní objekt vložit jinou etapu....
                if (moznyNaslednik == TYP_UZLU.Obj && prvniNaslednik == TYP_UZLU.Unspecified &&
                    Thist.TypUzlu == TYP_UZLU.Obj &&
                    AktualniV.Varianta.IVar.ExistujePodObjektemDodatek(Thist.KodRStrom))
                {
                    pridavam.Enabled = false;
                }
                //dodatek k nezalozenému PR: položku nelze založit
                if (moznyNaslednik == TYP_UZLU.PR && dodatkem == true)
                {
                    // Climbs to the nearest Obj ancestor. Example: a PR under an SD under an Obj
                    // climbs two levels. Without an Obj ancestor the item is dropped.
                    while (Thist.TypUzlu != TYP_UZLU.Obj)
                    {
                        tnThis = tnThis.Parent;
                        if (tnThis == null)
                            return;
                        Thist = (Uzel)tnThis.Tag;
                    }//while

                    // An empty second table in the additions of the stage found above disables the
                    // item.
                    DataSet ds = AktualniV.Varianta.IVar.VratEtapu(Thist.KodRStrom, Thist.KodPredchudceRStrom).VratDodatky();
                    if (ds.Tables[1].Rows.Count == 0)
                    {
                        pridavam.Enabled = false;
                    }
                }

                // The TagMenu records the anchor node, the type to create, and the addition and
                // same-level flags.
                TagMenu tm = new TagMenu(tn, moznyNaslednik, dodatkem, stejna_uroven);
                pridavam.Tag = tm;

                TypCeny_Varianta typCena = AktualniV.Varianta.IVar.TypCeny;

                // With a single price type only object items are added; every other type returns
                // before being added.
                if (typCena == TypCeny_Varianta.Single)
                {
                    if (moznyNaslednik != TYP_UZLU.Obj)
                        return;
                }

                // Ordinary budget items cannot be created while the variant is
                // Vypracovano_neuzavreno. ZalozNovouSUdanimTypu refuses the same case.
                if (dodatkem == false
                    && moznyNaslednik == TYP_UZLU.PR
                    && AktualniV.Varianta.TypStav == Zakazky_VAR_typ_stav.Vypracovano_neuzavreno)
                {
                    pridavam.Enabled = false;
                }


                zalozitNovy.MenuCommands.Add(pridavam);
            }
        }

        /// <summary>
        /// Builds the same menu as the context menu for the selected node and copies only its
        /// enabled items into the toolbar drop-down, keeping each item's text and Tag. Nothing is
        /// added when no node is selected.
        /// </summary>
        public void SestaveniGlobalnihoMenuNovy(ToolBarButtonMenuEventArgs tbbc)
        {
            if (SelectedNode != null)
            {

                MenuCommand mc = ZalozitNovyPopUp(this.SelectedNode);
                for (int i = 0; i != mc.MenuCommands.Count; i++)
                {
                    ToolBarButtonCommand tbc = new ToolBarButtonCommand(mc.MenuCommands[i].Text, mc.MenuCommands[i].Tag);
                    if (mc.MenuCommands[i].Enabled)
                    {
                        tbbc.AddCommand(tbc);
                    }
                }
            }
        }

        /// <summary>
        /// A right-click first selects the node under the pointer, which runs the selection
        /// handlers, and then shows the generated context menu at the click point. Right-clicks are
        /// ignored while BlokovaniSelectu is set.
        /// </summary>
        private void TreeViewMouseDown(object sender, MouseEventArgs e)
        {
            //handling the menu within the class, mouseClick handeled elswhere
            if (e.Button == MouseButtons.Right && BlokovaniSelectu == false)
            {
                TreeView tv = (sender as TreeView);
                TreeNode node = tv.GetNodeAt(e.X, e.Y);
                if (node != null)
                {
                    // this handles the node and the position of the context menu
                    this.SelectedNode = node;
                    ContextMenuStrip cm = this.ContextMenuGenerator(this.SelectedNode);
                    if (cm != null)
                    {
                        cm.Show(tv, new Point(e.X, e.Y));
                    }
                }
            }
        }

        [Modify("XB", "22.2.2005", TypUpravy.Smazat)]
        private void Kopiruj(object sender, EventArgs e)
        {
            // Hands copying to OnKopirujPrvky with the tree as the source.
            OnKopirujPrvky(this);
        }

        #region Pop-up menu Pridej/vlož
        /// <summary>
        /// Same as the overload below, with no upresneni.
        /// </summary>
        private void ZalozNovouSUdanimTypu(TreeNode parent, TYP_UZLU typuzluzakladane)
        {
            ZalozNovouSUdanimTypu(parent, typuzluzakladane, null);
        }
        /// <summary>
        /// Stops the refresh thread and expands the parent. It then adds an italic placeholder
        /// child whose Uzel has -1 codes and the parent's KodRStrom, and selects that child. Obj,
        /// SD and milestone nodes are appended at the end; PR and addition nodes are inserted at
        /// index 0. For a PR parent in group mode, the default group type is written into the
        /// detail row.
        /// </summary>
        private void ZalozNovouSUdanimTypu(TreeNode parent, TYP_UZLU typuzluzakladane, object[] upresneni)
        {
            this.UzavriRefreshThread();

            if (parent == null)
                return;
            parent.Expand();

            Uzel uzelparent = (Uzel)parent.Tag;
            TreeNode child = null;

            switch (typuzluzakladane)
            {
                case TYP_UZLU.Obj:
                    child = parent.Nodes.Add(StringResource.VratString("strNewObject"));
                    child.NodeFont = new Font(this.Font, FontStyle.Italic);
                    child.Tag = new Uzel(-1, -1, uzelparent.KodRStrom, (TYP_UZLU)TYP_UZLU.Obj);
                    PriradIkonu(child, TYP_UZLU.Obj);
                    break;

                case TYP_UZLU.SD:
                    child = parent.Nodes.Add(StringResource.VratString("strNewBuildingPart"));
                    child.NodeFont = new Font(this.Font, FontStyle.Italic);
                    child.Tag = new Uzel(-1, -1, uzelparent.KodRStrom, (TYP_UZLU)TYP_UZLU.SD);
                    PriradIkonu(child, TYP_UZLU.SD);
                    break;

                case TYP_UZLU.PR:
                    // Answering Cancel to the pre-save question creates no node.
                    if (_modulRozpocetControlRef.DotazPredUlozenim() == DialogResult.Cancel)
                    {
                        return;
                    }

                    // PR nodes are refused without a message while the variant is
                    // Vypracovano_neuzavreno; see the else branch below.
                    if (AktualniV.Varianta.TypStav != Zakazky_VAR_typ_stav.Vypracovano_neuzavreno)
                    {
                        bool priraz_pr_sd = false;
                        // Only a value equal to boxed true makes priraz_pr_sd true; null, DBNull
                        // and any other value leave it false.
                        object oTemp1 = ((IRstrom)AktualniV.Varianta.IVar).VratVlastnost("priraz_pr_sd");
                        if (oTemp1 != null && oTemp1 != DBNull.Value)
                        {
                            if (object.Equals(oTemp1, true) == true)
                            {
                                priraz_pr_sd = true;
                            }
                            else
                            {
                                priraz_pr_sd = false;
                            }
                        }
                        // A budget item directly under an object is refused unless priraz_pr_sd is
                        // set or StringResource.Harmonogram is true.
                        if (uzelparent.TypUzlu == TYP_UZLU.Obj && priraz_pr_sd == false && StringResource.Harmonogram == false)
                        {
                            MessageBox.Show(StringResource.GetString("strBudgetItemCannotBeCreatedByThisWay"), "Stop", MessageBoxButtons.OK);
                            return;
                        }
                        //založení položky přímo v PR
                        if (uzelparent.TypUzlu == TYP_UZLU.PR && object.Equals(((IRstrom)AktualniV.Varianta.IVar).VratVlastnost("skupina_polozek"), true))
                        {
                            object obj = ((IRstrom)AktualniV.Varianta.IVar).VratVlastnost("typ_skupina_pr_def");
                            TYP_Skupiny_PR_SK skupina_PR = 0;
                            // The default group type is used only when it is stored as a byte.
                            // Otherwise skupina_PR stays 0 and both checks are skipped.
                            if (obj is byte)
                            {
                                skupina_PR = (TYP_Skupiny_PR_SK)((byte)obj);
                                // Example: a parent PR with typ_ceny 1, no children and default
                                // group SkRownCast shows the message and creates nothing.
                                if (((DataRow)((ucBaseStrongRef as ucPRUdaje).VetaDS).Tables[0].Rows[0])["typ_ceny"].Equals((byte)0) == false && parent.Nodes.Count == 0
                                    && skupina_PR != 0)
                                {
                                    MessageBox.Show(StringResource.GetString("strVPripadeSkupinovychPolozekLzeZalozit"));
                                    return;
                                }
                                // pro vykázané množství očekáváme, že se vykaže a pak patřičně doplní skupina
                                if (skupina_PR == TYP_Skupiny_PR_SK.SkRownVykaz || skupina_PR == TYP_Skupiny_PR_SK.SkRownCast)
                                {
                                    string rozsah = ((DataRow)(ucBaseStrongRef as ucPRUdaje).VetaDS.Tables[0].Rows[0])["vymera"].ToString();

                                    // A filled vymera that is not Znacky.XMLEmpty needs
                                    // confirmation; answering No creates nothing.
                                    if (rozsah.Length > 0 && rozsah != Znacky.XMLEmpty)
                                    {
                                        if (System.Windows.Forms.MessageBox.Show(StringResource.GetString("strVytvorenimPolozkySmazeteVykaz"), "Aspe", System.Windows.Forms.MessageBoxButtons.YesNo, System.Windows.Forms.MessageBoxIcon.Question) == System.Windows.Forms.DialogResult.No)
                                        {
                                            return;
                                        }
                                    }
                                }
                            }
                        }
                    }
                    else
                    {
                        return;
                    }

                    child = new TreeNode(StringResource.VratString("strNewBudgetItem"));
                    // A PR child inherits its PR parent's colour.
                    if (((Uzel)parent.Tag).TypUzlu == TYP_UZLU.PR)
                    {
                        child.ForeColor = parent.ForeColor;
                    }
                    child.NodeFont = new Font(this.Font, FontStyle.Italic);
                    child.Tag = new Uzel(-1, -1, uzelparent.KodRStrom, (TYP_UZLU)TYP_UZLU.PR);
                    PriradIkonu(child, TYP_UZLU.PR);
                    parent.Nodes.Insert(0, child);

                    // Runs after the placeholder is inserted and before it is selected below.
                    _modulRozpocetControlRef.ClearTablePrirazeneKCinnostem();


                    break;

                case TYP_UZLU.Dodatek:
                    // An addition node is shown in green with the PR icon.
                    child = new TreeNode(StringResource.VratString("strBudgetItem_addition"));
                    child.ForeColor = System.Drawing.Color.Green;
                    child.NodeFont = new Font(this.Font, FontStyle.Italic);
                    child.Tag = new Uzel(-1, -1, uzelparent.KodRStrom, (TYP_UZLU)TYP_UZLU.Dodatek);
                    PriradIkonu(child, TYP_UZLU.PR);
                    parent.Nodes.Insert(0, child);
                    break;

                case TYP_UZLU.Milnik:
                    child = parent.Nodes.Add(StringResource.VratString("strNewMilnik"));
                    child.NodeFont = new Font(this.Font, FontStyle.Italic);
                    child.Tag = new Uzel(-1, -1, uzelparent.KodRStrom, (TYP_UZLU)TYP_UZLU.Milnik);
                    PriradIkonu(child, TYP_UZLU.Milnik);
                    break;

                // Schedule and budget types create no node, so nothing is selected. The toolbar
                // update and thread restart below still run.
                case TYP_UZLU.Harmonogram:
                    break;

                case TYP_UZLU.Rozpocet:
                    break;

            }//switch

            if (child != null)
            {
                // Leaves the list tab for the detail tab so the placeholder's detail is visible
                // once it is selected.
                if (_modulRozpocetControlRef.TabControlHlavni.SelectedTab == _modulRozpocetControlRef.tpRozpocetSeznam)
                {
                    _modulRozpocetControlRef.TabControlHlavni.SelectedTab = _modulRozpocetControlRef.tpRozpocetUdaje;
                }
                // Assigning SelectedNode runs TreeViewBeforeSelect and TreeViewAfterSelect, which
                // save the previous node and load the placeholder's detail.
                this.SelectedNode = child;

                this.OnBeforeZalozeniNove?.Invoke(this, null);
            }
            if (typuzluzakladane == TYP_UZLU.PR || typuzluzakladane == TYP_UZLU.Dodatek)
            {
                // Group mode outside a PR parent: the default typ_skupina is written into the row
                // of ucBaseStrongRef after the placeholder was selected. A non-numeric default
                // gives 0.
                if (uzelparent.TypUzlu != TYP_UZLU.PR && object.Equals(((IRstrom)AktualniV.Varianta.IVar).VratVlastnost("skupina_polozek"), true))
                {
                    int TypSkupina = 0;
                    int.TryParse(((IRstrom)AktualniV.Varianta.IVar).VratVlastnost("typ_skupina_pr_def").ToString(), out TypSkupina);
                    ((ucBaseStrongRef as ucPRUdaje).VetaDS.Tables[0].Rows[0])["typ_skupina"] = TypSkupina;
                }
            }

            this.UpdateToolBarButtonStates();

            this.OtevriRefreshThread();

        }

        /// <summary>
        /// After confirmation the server moves the selected object with PresunObjektJakoRozpocet
        /// and returns a KodRStrom. The tree is refreshed from the parent, and the child with that
        /// code is expanded and selected. Without a parent node nothing happens after the server
        /// call.
        /// </summary>
        private void OnZalozitNadobjekt(object sender, EventArgs e)
        {
            if (MessageBox.Show(StringResource.GetString("strInsertObjectDotaz"), "Info",
                   MessageBoxButtons.YesNo, MessageBoxIcon.Asterisk) == DialogResult.Yes)
            {
                int kodRstrom = AktualniV.Varianta.IVar.PresunObjektJakoRozpocet(((Uzel)SelectedNode.Tag).KodRStrom);
                TreeNode tn = SelectedNode.Parent;
                if (tn != null)
                {
                    this.SelectedNode = tn;
                    RefresniStrom();
                    //rozbalení
                    foreach (TreeNode tnEtapa in this.SelectedNode.Nodes)
                    {

                        Uzel uu = (Uzel)tnEtapa.Tag;
                        if (uu.KodRStrom == kodRstrom)
                        {
                            if (!tnEtapa.IsExpanded)
                            {
                                tnEtapa.Expand();
                            }
                            SelectedNode = tnEtapa;
                        }
                    }

                }
            }
        }
        #endregion

        #region Pop-up metody


        /// <summary>
        /// Založí nový uzel podle vybraného předka
        /// </summary>
        private void OnZalozitNovy(object sender, EventArgs e)
        {

            // Without a TagMenu, a sibling of the selected node is created with the selected
            // node's own type. With one, an addition creates a Dodatek node under the anchor;
            // otherwise the recorded type is created.
            if ((sender as MenuCommand).Tag == null)
                ZalozNovouSUdanimTypu(this.SelectedNode.Parent, ((Uzel)this.SelectedNode.Tag).TypUzlu);
            else
            {
                TagMenu tm = (TagMenu)(sender as MenuCommand).Tag;
                if (tm.dodatkem == true)
                {
                    ZalozNovouSUdanimTypu(tm.zdrojovyNode, TYP_UZLU.Dodatek);
                }
                else
                {
                    ZalozNovouSUdanimTypu(tm.zdrojovyNode, tm.zakladanyTypUzlu);
                }
            }
            // Runs after every creation attempt, including ones that were refused.
            _modulRozpocetControlRef.SrovnejOkno();
        }
        #endregion
        #endregion


        //Waitcursor
        private bool WaitingCursor(Control c, bool Waiting)
        {
            // Works on the top-level window, reached by climbing parents. Turning the wait cursor
            // on when it is already on returns false, so only the caller that actually switched it
            // on gets true and is expected to reset it. Example: the first call returns true; a
            // nested call returns false.
            while (c.Parent != null)
            {
                c = c.Parent;
            }
            if (c != null)
            {
                // Checked only when switching on; switching off always sets the default cursor and
                // returns true.
                if (Waiting == true && c.Cursor == Cursors.WaitCursor)
                    return false;

                c.Cursor = (Waiting == true) ? Cursors.WaitCursor : Cursors.Default;

                return true;
            }



            return false;
        }


    }

}
