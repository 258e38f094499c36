/*
 * Builds the right-click menu and the toolbar state for the budget tree's selected node, and fills
 * and refreshes the tree's child nodes from data sets. VymejslejATvor reads the selected node's
 * Uzel, the variant's price type and state, and two write flags. It then either assembles a
 * PopupMenu or disables every toolbar button and re-enables the ones that apply. Tree filling goes
 * through KontrolujDataSetProtiStromu, which orders the rows and calls PridejUzel for each row
 * missing from the tree; on the background refresh thread, node changes are queued to the UI
 * thread with BeginInvoke on treeViewDelegate, using the same index values Add interprets (-1
 * append, -2 remove, otherwise insert). OtevriRefreshThread reads the interval and starts a
 * lowest-priority thread that walks the tree in an endless loop through RefreshujStromThread, and
 * both expanding a node and UzavriRefreshThread abort that thread.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Runtime.Remoting.Messaging;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using AspeClient.SdileneCtrls;
using AspeClient.SdileneCtrls.Harmonogramy;
using AspeClient.Tools;
using AspeSdilene.Enums;
using Crownwood.Magic.Menus;

namespace AspeClient.Rozpocet
{
    public partial class RozpocetStrom : QuareNia.SdileneCtrls.Harmonogramy.TreeViewACasOsa
    {
        /// <summary>
        /// Vraci objekt ktery je vytvoren podle potrebneho popMenu v kontextu volani
        /// </summary>
        /// <param name="co">POPUP_STROMU pro popMenu stromu, TOOLBAR pro toolBar</param>
        /// <returns></returns>
        public object VymejslejATvor(CoVytvarimZaMenu co)
        {
            // Without a selected node carrying a Uzel nothing is built, and in TOOLBAR mode the
            // buttons are left as they were, because the disable-all step comes after this check.
            TreeNode tn = SelectedNode;
            if (tn == null || !(tn.Tag is Uzel)) 
                return null;

            MenuCommand m = null;
            MenuCommand mCommand = null;
            PopupMenu mPopUp = null;
            Uzel uzel = (Uzel)tn.Tag;
            // Two write flags are in play: pravoZapisu, the control's variant right, decides
            // whether New, Save and Delete are offered at all, while
            // modulAspe.GlobalObj.PravoZapisu decides whether individual entries are enabled.
            TypCeny_Varianta typCeny = AktualniV.Varianta.IVar.TypCeny;
            Zakazky_VAR_typ_stav typStav = AktualniV.Varianta.TypStav;
            bool pravoZapisu = _modulRozpocetControlRef.Var_pravo_zapisu;

            if (co == CoVytvarimZaMenu.POPUP_STROMU)
            {
                mPopUp = new PopupMenu();
            }
            else if (co == CoVytvarimZaMenu.TOOLBAR)
            {
                // Toolbar mode starts from all buttons disabled; each later block only re-enables
                // buttons whose conditions hold, so a button that no block touches stays off.
                SdileneObjekty.AppToolBar.EnableAllToolBarButtons(false);
            }

            // The Action submenu with per-type actions exists only in the popup and only for a
            // variant in the Rozpracovana state; m stays null for node types not listed in the
            // switch, and then no Action entry is added.
            if (co == CoVytvarimZaMenu.POPUP_STROMU && typStav == Zakazky_VAR_typ_stav.Rozpracovana)
            {
                m = null;
                ImageList images = new ImageList();
                images.Images.Add(Properties.Resources.aspe_ikony_24);
                switch (uzel.TypUzlu)
                {
                    // For a Synchcislo node the Action menu holds three entries in this order: an
                    // Evaluation submenu, a data transfer submenu with the imports and exports,
                    // and the price recalculation command.
                    case TYP_UZLU.Synchcislo:
                        {
                            m = new MenuCommand(StringResource.VratString("strAction"), images, 0);
                            mCommand = new MenuCommand(StringResource.VratString("strEvaluation"));
                            MenuCommand m1 = new MenuCommand(StringResource.VratString("strEvaluationByDB"));
                            m1.Tag = uzel;
                            m1.Click += _mnCmdOceneniPodleDZ_Click;
                            m1.Enabled = modulAspe.GlobalObj.PravoZapisu;
                            mCommand.MenuCommands.Add(m1);
                            m.MenuCommands.Add(mCommand);
                            mCommand = new MenuCommand(StringResource.VratString("strDataTransfer2"));
                            MenuCommand m2 = new MenuCommand(StringResource.VratString("strImportOfBudget") + " " +
                                StringResource.VratString("strFromAspe7"));
                            m2.Tag = uzel;
                            m2.Click += _mnCmdImportRozp_Click;
                            m2.Enabled = modulAspe.GlobalObj.PravoZapisu;
                            mCommand.MenuCommands.Add(m2);
                            MenuCommand mIRA9 = new MenuCommand(StringResource.VratString("strImportOfBudget") + " " +
                                StringResource.VratString("strFromASPE9"));
                            mIRA9.Tag = uzel;
                            mIRA9.Click += _mnCmdImportRozpA8_Click;
                            mIRA9.Enabled = modulAspe.GlobalObj.PravoZapisu;
                            mCommand.MenuCommands.Add(mIRA9);
                            MenuCommand mIRA9C4 = new MenuCommand(StringResource.VratString("strImportOfBudget") + " " +
                                StringResource.VratString("strFromASPE9XC4"));
                            mIRA9C4.Tag = uzel;
                            mIRA9C4.Click += _mnCmdImportRozpA8_bezKalkXC4_Click;
                            mIRA9C4.Enabled = modulAspe.GlobalObj.PravoZapisu;
                            mCommand.MenuCommands.Add(mIRA9C4);
                            MenuCommand mIRNDS = new MenuCommand(StringResource.VratString("strImportOfBudget") + " " +
                                StringResource.VratString("strTELDAREL"));
                            mIRNDS.Tag = uzel;
                            mIRNDS.Click += _mnCmdImportRozpA8_bezKalk_Click;
                            mIRNDS.Enabled = modulAspe.GlobalObj.PravoZapisu;
                            mCommand.MenuCommands.Add(mIRNDS);
                            MenuCommand m3 = new MenuCommand(StringResource.VratString("strImportOfBudget") + " " +
                                StringResource.VratString("strFromExcel"));
                            m3.Tag = uzel;
                            m3.Click += _mnCmdImportExcel_Click;
                            m3.Enabled = modulAspe.GlobalObj.PravoZapisu;
                            mCommand.MenuCommands.Add(m3);
                            MenuCommand m3XLS = new MenuCommand(StringResource.VratString("strImportOfBudget") + " " +
                                StringResource.VratString("strFromXLSRozpad"));
                            m3XLS.Tag = uzel;
                            m3XLS.Click += _mnCmdImportXLSRozpad_Click;
                            m3XLS.Enabled = modulAspe.GlobalObj.PravoZapisu;
                            mCommand.MenuCommands.Add(m3XLS);
                            // The export entries get no Enabled assignment from PravoZapisu; of
                            // them only m4C4 can be disabled, and only by ZobrazeniBezSD below.
                            MenuCommand m4 = new MenuCommand(StringResource.VratString("strExportOfOffers") + " " +
                                StringResource.VratString("strToASPE9XC4"));
                            m4.Tag = uzel;
                            m4.Click += _mnCmdExportNXC4_Click;
                            mCommand.MenuCommands.Add(m4);
                            MenuCommand m4TELDAREL = new MenuCommand(StringResource.VratString("strExportOfOffers") + " " +
                                StringResource.VratString("strTELDAREL"));
                            m4TELDAREL.Tag = uzel;
                            m4TELDAREL.Click += _mnCmdExportTELDAREL_Click;
                            mCommand.MenuCommands.Add(m4TELDAREL);
                            MenuCommand m4C4 = new MenuCommand(StringResource.VratString("strExportOfOffers") + " " +
                                StringResource.VratString("strToAspe7C4"));
                            m4C4.Tag = uzel;
                            m4C4.Click += _mnCmdExportNab_Click;
                            mCommand.MenuCommands.Add(m4C4);
                            // With ZobrazeniBezSD set, the ASPE 7 import, the Excel import and the
                            // ASPE 7 C4 export are disabled after their write-right setting,
                            // overriding it.
                            if (ZobrazeniBezSD)
                            {
                                m4C4.Enabled = false;
                                m2.Enabled = false;
                                m3.Enabled = false;
                            }
                            if (AspeClient.Tools.SdileneObjekty.ModulASPESpravce.TELDAREL)
                            {
                                MenuCommand mExpSPP = new MenuCommand(StringResource.GetString("strExpSPP2IP"));
                                mExpSPP.Tag = uzel;
                                mExpSPP.Click += _mnCmdExpSPP2IP_Click;
                                mCommand.MenuCommands.Add(mExpSPP);
                            }

                            MenuCommand mPrepocet = new MenuCommand(StringResource.VratString("strPricesRecalculation"));
                            mPrepocet.Tag = uzel;
                            mPrepocet.Click += new System.EventHandler(this.OnEventPrepocetCen);
                            mPrepocet.Enabled = modulAspe.GlobalObj.PravoZapisu;
                            // Recalculation stays enabled only for unit-price or total-price
                            // variants; any other TypCeny disables it even with write rights.
                            if (typCeny != TypCeny_Varianta.CenyJednotkove && typCeny != TypCeny_Varianta.CenyCelkove)
                            {
                                mPrepocet.Enabled = false;
                            }

                            m.MenuCommands.Add(mCommand);

                            m.MenuCommands.Add(mPrepocet);
                        } break;
                    case TYP_UZLU.Objekt:
                        {
                            m = new MenuCommand(StringResource.VratString("strAction"), images, 0);
                            mCommand = new MenuCommand(StringResource.VratString("strEvaluationByDB"));
                            mCommand.Tag = uzel;
                            mCommand.Click += _mnCmdOceneniPodleDZ_Click;
                            mCommand.Enabled = modulAspe.GlobalObj.PravoZapisu;
                            m.MenuCommands.Add(mCommand);

                            MenuCommand mPrepocet = new MenuCommand(StringResource.GetString("strPricesRecalculation"));
                            m.MenuCommands.Add(mPrepocet);
                            mPrepocet.Tag = uzel;
                            mPrepocet.Click += new System.EventHandler(this.OnEventPrepocetCenObj);
                            mPrepocet.Enabled = modulAspe.GlobalObj.PravoZapisu;
                            // Same price-type rule as for Synchcislo, but this command is wired to
                            // OnEventPrepocetCenObj.
                            if (typCeny != TypCeny_Varianta.CenyJednotkove && typCeny != TypCeny_Varianta.CenyCelkove)
                            {
                                mPrepocet.Enabled = false;
                            }
                        } break;
                    case TYP_UZLU.Polevka:
                        {
                            m = new MenuCommand(StringResource.VratString("strAction"), images, 0);
                            mCommand = new MenuCommand(StringResource.VratString("strEvaluationByDB"));
                            mCommand.Tag = uzel;
                            mCommand.Click += _mnCmdOceneniPodleDZ_Click;
                            mCommand.Enabled = modulAspe.GlobalObj.PravoZapisu;
                            m.MenuCommands.Add(mCommand);
                        } break;
                    case TYP_UZLU.Polozka:
                        {
                            m = new MenuCommand(StringResource.VratString("strAction"), images, 0);
                            mCommand = new MenuCommand(StringResource.VratString("strEvaluationByDB"));
                            mCommand.Tag = uzel;
                            mCommand.Click += _mnCmdOceneniPodleDZ_Click;
                            mCommand.Enabled = modulAspe.GlobalObj.PravoZapisu;
                            m.MenuCommands.Add(mCommand);
                            mCommand = new MenuCommand(StringResource.VratString("strOccurrenceHistory"));
                            mCommand.Tag = uzel;
                            mCommand.Click += _mnCmdHistorieVyskytu_Click;
                            m.MenuCommands.Add(mCommand);
                            // Both history entries are disabled when the currently selected node's
                            // Kod is zero or negative; each check calls VybranyUzel() again rather
                            // than reading uzel.
                            if (VybranyUzel().Kod <= 0)
                                mCommand.Enabled = false;
                            mCommand = new MenuCommand(StringResource.VratString("strReverseOccurrenceHistory"));
                            mCommand.Tag = uzel;
                            mCommand.Click += _mnCmdOpacnaHistorieVyskytu_Click;
                            m.MenuCommands.Add(mCommand);
                            if (VybranyUzel().Kod <= 0)
                                mCommand.Enabled = false;
                        } break;
                }
                // The SPP check entry is appended to whichever Action menu the switch built, and
                // only with TELDAREL active.
                if (m != null && AspeClient.Tools.SdileneObjekty.ModulASPESpravce.TELDAREL)
                {
                    MenuCommand mSPPKon = new MenuCommand(StringResource.GetString("strSPPKontrola"));
                    mSPPKon.Tag = uzel;
                    mSPPKon.Click += new System.EventHandler(OnSPPKontrola);
                    m.MenuCommands.Add(mSPPKon);
                }
                if (m != null)
                    mPopUp.MenuCommands.Add(m);

            }

            else if (co == CoVytvarimZaMenu.POPUP_STROMU)
            {
                // This branch runs for the popup when the state is not Rozpracovana, so of the two
                // states tested here only Dodatkovana can pass.
                if (typStav == Zakazky_VAR_typ_stav.Rozpracovana ||
                    typStav == Zakazky_VAR_typ_stav.Dodatkovana)
                {
                    MenuCommand mc = null;
                    switch (uzel.TypUzlu)
                    {
                        case TYP_UZLU.Polozka:
                            // The nonlinear distribution action appears only for items whose
                            // variant property typ_hgm equals a boxed byte 1; Equals compares type
                            // as well as value, so a boxed int 1 would not match.
                            if (Equals(((AspeServer.Interface.IRstrom)AktualniV.Varianta.IVar).VratVlastnost("typ_hgm"), (byte)1))
                            {
                                ImageList images = new ImageList();
                                images.Images.Add(Properties.Resources.aspe_ikony_24);
                                mc = new MenuCommand(StringResource.VratString("strAction"), images, 0);
                                mCommand = new MenuCommand(StringResource.GetString("strNelinearniRozp"));
                                mCommand.Tag = uzel;
                                mCommand.Click += new EventHandler(OnNelinearniRozp);
                                mCommand.Enabled = modulAspe.GlobalObj.PravoZapisu;
                                mc.MenuCommands.Add(mCommand);
                            }
                            break;

                    }
                    if (mc != null)
                    {
                        mPopUp.MenuCommands.Add(mc);
                    }
                }
            }
            if (typStav == Zakazky_VAR_typ_stav.Rozpracovana ||
                typStav == Zakazky_VAR_typ_stav.Dodatkovana)
            {
                // New-item creation needs the variant write right and a node whose Kod is not -1;
                // in popup mode it adds the submenu built by ZalozitNovyPopUp for the selected
                // TreeNode.
                if (pravoZapisu && uzel.Kod != -1)
                    if (co == CoVytvarimZaMenu.POPUP_STROMU)
                        mPopUp.MenuCommands.Add(this.ZalozitNovyPopUp(tn));
                    else if (co == CoVytvarimZaMenu.TOOLBAR)
                        SdileneObjekty.AppToolBar.EnableToolBarButton(AspeClient.Tools.ToolBarButton.Edit_NewPolozka, modulAspe.GlobalObj.PravoZapisu);
            }
            if (typStav == Zakazky_VAR_typ_stav.Rozpracovana ||
               typStav == Zakazky_VAR_typ_stav.Synchseznam ||
               typStav == Zakazky_VAR_typ_stav.Dodatkovana)
            {
                // Besides the state and the variant write right, Save requires that no sync list,
                // list or schedule is the current view in the budget control.
                if (pravoZapisu && !_modulRozpocetControlRef.JeAktualniSynchSeznam && !_modulRozpocetControlRef.JeAktualniSeznam && !_modulRozpocetControlRef.JeAktualniHarmonogram)// a nemame otevreny synch seznam CISM+CENIK
                {
                    if (co == CoVytvarimZaMenu.POPUP_STROMU)
                    {
                        ImageList images = new ImageList();
                        images.Images.Add(Properties.Resources.aspe_ikony_15_1);
                        MenuCommand mCommandProject = new MenuCommand(StringResource.VratString("strSave"), images, 0);
                        mCommandProject.Click += new EventHandler(OnUlozitPolozkuStromu);
                        mCommandProject.Enabled = modulAspe.GlobalObj.PravoZapisu;
                        mPopUp.MenuCommands.Add(mCommandProject);
                    }
                    else if (co == CoVytvarimZaMenu.TOOLBAR)
                        SdileneObjekty.AppToolBar.EnableToolBarButton(AspeClient.Tools.ToolBarButton.Edit_Save, modulAspe.GlobalObj.PravoZapisu);
                }
            }
            // Copy is available for every node except Synchcislo and ObjednavaSD whose Kod is not
            // -1, independent of the variant state.
            if (uzel.TypUzlu != TYP_UZLU.Synchcislo && uzel.Kod != -1 && uzel.TypUzlu != TYP_UZLU.ObjednavaSD)
            {
                if (co == CoVytvarimZaMenu.POPUP_STROMU)
                {
                    ImageList images = new ImageList();
                    images.Images.Add(Properties.Resources.aspe_ikony_kopie);
                    MenuCommand mCommandProject = new MenuCommand(StringResource.VratString("strCopy"), images, 0);
                    mCommandProject.Click += new System.EventHandler(this.Kopiruj);
                    mCommandProject.Tag = uzel;
                    mCommandProject.Enabled = modulAspe.GlobalObj.PravoZapisu;
                    mPopUp.MenuCommands.Add(mCommandProject);
                    // This later assignment leaves the popup Copy entry enabled whatever
                    // PravoZapisu is, as the toolbar button is enabled with true.
                    mCommandProject.Enabled = true;
                }
                else if (co == CoVytvarimZaMenu.TOOLBAR)
                    SdileneObjekty.AppToolBar.EnableToolBarButton(AspeClient.Tools.ToolBarButton.Copy_Polozka, true);
            }
            // funkce smaz polozku                  
            // mame pravo smazat polozku ?
            // nejde o synch cislo ?
            if (pravoZapisu && uzel.Kod != -1 && uzel.TypUzlu != TYP_UZLU.Synchcislo)
            {
                // boPrisl decides deletability by state: in Rozpracovana every eligible node can
                // be deleted, in Dodatkovana every non-item node, and an item only according to
                // the addendum query below; in any other state nothing is offered.
                bool boPrisl = false;
                if (typStav == Zakazky_VAR_typ_stav.Dodatkovana)
                {
                    if (uzel.TypUzlu == TYP_UZLU.Polozka)
                    {
                        // The query takes MAX of the closed flag over the addendum that created
                        // this item. An aggregate without GROUP BY always yields one row, and an
                        // item with no addendum yields NULL, so only an item whose addendum is
                        // still open (max 0) is deletable. Example: uzavren 0 gives 0 and allows
                        // deletion, uzavren 1 gives 1 and blocks it.
                        string dodSQL = " select max(cast(rd.uzavren as int)) as uzavren from r_polozky rp " +
                            " left join r_polozky_dod rpd on rpd.k_polozka = rp.kod " +
                            " inner join r_dodatky rd on rd.kod = rp.k_dodatek " +
                            " where rp.kod = " + uzel.Kod +
                            " AND rp.k_dodatek is not null ";
                        DataSet ds1 = AktualniV.Varianta.IVar.ProvedPrikazVracejiciData(dodSQL);
                        if (ds1.Tables[0].Rows[0]["uzavren"] != System.DBNull.Value && (int)ds1.Tables[0].Rows[0]["uzavren"] == 0)
                        {
                            boPrisl = true;
                        }
                    }
                    else
                    {
                        boPrisl = true;
                    }
                }
                else if (typStav == Zakazky_VAR_typ_stav.Rozpracovana)
                {
                    boPrisl = true;
                }
                if (boPrisl)
                {
                    if (co == CoVytvarimZaMenu.POPUP_STROMU)
                    {
                        ImageList images = new ImageList();
                        images.Images.Add(Properties.Resources.aspe_ikony_13);
                        // The entry carries the Del shortcut; its Enabled is first set from
                        // PravoZapisu, then narrowed by pravoObjDel for objects and by
                        // pravoSDaPRDel for Polevka and items, while other types keep the global
                        // right alone.
                        MenuCommand mCommandProject = new MenuCommand(StringResource.VratString("strRemove"), images, 0, Shortcut.Del);
                        mCommandProject.Click += new System.EventHandler(OnSmazatPolozkuStromu);
                        mCommandProject.Tag = uzel;
                        mCommandProject.Enabled = modulAspe.GlobalObj.PravoZapisu;
                        mPopUp.MenuCommands.Add(mCommandProject);
                        switch (uzel.TypUzlu)
                        {
                            case TYP_UZLU.Objekt:
                                {
                                    mCommandProject.Enabled = pravoObjDel && modulAspe.GlobalObj.PravoZapisu;
                                    break;
                                }
                            case TYP_UZLU.Polevka:
                            case TYP_UZLU.Polozka:
                                mCommandProject.Enabled = pravoSDaPRDel && modulAspe.GlobalObj.PravoZapisu;
                                break;
                        }
                    }
                    else if (co == CoVytvarimZaMenu.TOOLBAR)
                    {
                        switch (uzel.TypUzlu)
                        {
                            case TYP_UZLU.Objekt:
                                {
                                    SdileneObjekty.AppToolBar.EnableToolBarButton(AspeClient.Tools.ToolBarButton.Edit_Remove, pravoObjDel && modulAspe.GlobalObj.PravoZapisu);
                                    break;
                                }
                            case TYP_UZLU.Polevka:
                            case TYP_UZLU.Polozka:
                                {
                                    SdileneObjekty.AppToolBar.EnableToolBarButton(AspeClient.Tools.ToolBarButton.Edit_Remove, pravoSDaPRDel && modulAspe.GlobalObj.PravoZapisu);
                                    break;
                                }
                            // Other node types in toolbar mode get the Remove button enabled from
                            // the global write right only.
                            default:
                                {
                                    SdileneObjekty.AppToolBar.EnableToolBarButton(AspeClient.Tools.ToolBarButton.Edit_Remove, modulAspe.GlobalObj.PravoZapisu);
                                    break;
                                }
                        }


                    }
                }
            }
            // Print is a toolbar-only button with no popup counterpart; it uses the same view
            // check as Save but needs no write right.
            if (uzel.Kod != -1 && !_modulRozpocetControlRef.JeAktualniSynchSeznam && !_modulRozpocetControlRef.JeAktualniSeznam && !_modulRozpocetControlRef.JeAktualniHarmonogram)
            {
                if (co == CoVytvarimZaMenu.TOOLBAR)
                    SdileneObjekty.AppToolBar.EnableToolBarButton(AspeClient.Tools.ToolBarButton.File_Print, true);
            }


            // Only popup mode returns a value; toolbar mode works purely through its side effects
            // on AppToolBar.
            if (co == CoVytvarimZaMenu.POPUP_STROMU)
                return mPopUp;
            return null;
        }
        /// <summary>
        /// Places nodes under node according to index: -2 detaches each node from its current
        /// parent, -1 appends, and any other value inserts at that position. An index at or past
        /// the child count becomes -1, so index 5 with 3 children appends. Incrementing after each
        /// insert keeps several nodes in the given order: inserting [a, b] at 1 puts a at 1 and b
        /// at 2.
        /// </summary>
        private void Add(TreeNode node, TreeNode[] nodes, int index)
        {
            if (index >= 0 && node.Nodes.Count <= index)
                index = -1;

            foreach (TreeNode n in nodes)
            {
                if (index == -2)
                {
                    n.Remove();
                }
                else if (index == -1)
                {
                    node.Nodes.Add(n);
                }
                else
                {
                    node.Nodes.Insert(index, n);
                    index++;
                }
            }
        }

        /// <summary>
        /// Body of the background refresh loop: each pass visits one node, reloads its children
        /// with donacitej true, then moves on. It sleeps refresh_time milliseconds only after a
        /// full round has returned to the root, and it runs until the thread is aborted.
        /// </summary>
        private void RefreshujStromThread(object _contextdata, TreeNode tn)
        {
            while (true)
            {
                try
                {
                    bool nacetlJsem = NactiDataDoStromu(tn, true);
                    // Grid and selection updates are skipped while UpdateJinde is set, when
                    // nothing changed, or when the current view is a sync list.
                    if (!UpdateJinde)
                    {
                        if (nacetlJsem && !_modulRozpocetControlRef.JeAktualniSynchSeznam)
                        {
                            AktualizujGrid();
                            AktualizujZmenuVybrane();
                        }
                    }

                    // A first child whose text is the × placeholder marks a branch whose children
                    // were never loaded, so the walk does not descend into it.
                    if (tn.Nodes.Count > 0 && tn.Nodes[0].Text != "×")
                    {
                        tn = tn.Nodes[0];
                    }
                    else if (tn.NextNode != null)
                    {
                        tn = tn.NextNode;
                    }
                    else if (tn.Parent != null && tn.Parent.NextNode != null)
                    {
                        // Only one level is climbed: a last child whose parent is also a last
                        // child sends the walk straight back to the root, so deeper trailing
                        // branches are reached again only from the top.
                        tn = tn.Parent.NextNode;
                    }
                    else
                    {
                        tn = Nodes[0];
                        // End of a round; with refresh_time 0 the walk restarts at once.
                        Thread.Sleep(refresh_time);
                    }
                }
                catch (Exception)
                {
                    // Any exception restarts the walk at the root, and with an empty tree the
                    // thread aborts itself through UzavriRefreshThread. A ThreadAbortException
                    // caught here is rethrown by the runtime at the end of the catch, so an abort
                    // still ends the loop.
                    if (Nodes.Count > 0)
                        tn = Nodes[0];
                    else
                    {
                        UzavriRefreshThread();
                    }

                }
            }
        }

        private void RefreshujToVThreadu()
        {
            // currentThread records the thread that starts the refresh, not the new worker.
            currentThread = Thread.CurrentThread;
            ThreadPriority priorita = ThreadPriority.Lowest;
            // The worker gets the logical call context value stored under "ASPE" and the root
            // node, so Nodes[0] requires at least one root node; RefreshujStromThread is attached
            // as its OnOperace callback and Starter is the thread entry.
            StromovyThread sThread = new StromovyThread(CallContext.GetData("ASPE"), Nodes[0]);
            sThread.OnOperace += new StromovyThread.OperaceCallBack(RefreshujStromThread);
            refreshThread = new Thread(new ThreadStart(sThread.Starter));
            refreshThread.Priority = priorita;
            refreshThread.Name = StringResource.GetString("strVlakno");
            refreshThread.Start();
        }

        /// <summary>
        /// Aborting is the only way the endless refresh loop stops; this also runs from inside the
        /// loop, where the calling thread aborts itself.
        /// </summary>
        public void UzavriRefreshThread()
        {
            if (refreshThread != null && refreshThread.IsAlive)
                refreshThread.Abort();
        }

        public void OtevriRefreshThread()
        {
            // Any running refresh thread is aborted first, so starting through this method never
            // leaves two refresh threads alive.
            UzavriRefreshThread();
            try
            {
                DataSet delk = AktualniV.Varianta.IVar.ProvedPrikazVracejiciData("select interval_refresh from g_param");
                int cislo = (int)delk.Tables[0].Rows[0]["interval_refresh"];
                // Positive intervals under 10000 are raised to 10000 and every other value is
                // kept: 3000 becomes 10000, 15000 stays 15000, 0 stays 0 and a negative value
                // stays negative. If the query or the cast fails, refresh_time keeps its previous
                // value.
                refresh_time = cislo > 0 && cislo < 10000 ? 10000 : cislo;
            }
            catch { }
            // A negative interval disables the refresh thread; 0 starts it with no pause between
            // rounds.
            if (refresh_time >= 0)
                RefreshujToVThreadu();
        }
        /// <summary>
        /// Expanding a node stops the background refresh, which is not restarted here, and loads
        /// the children synchronously with donacitej false. Painting suspension and the waiting
        /// cursor are skipped while UpdateJinde is set, and the cursor is restored only if
        /// WaitingCursor reported showing it.
        /// </summary>
        private void TreeViewBeforeExpand(object sender, TreeViewCancelEventArgs e)
        {
            bool showWaiting = false;
            UzavriRefreshThread();
            if (!UpdateJinde)
            {
                BeginUpdate();
                showWaiting = WaitingCursor(this, true);
            }
            NactiDataDoStromu(e.Node, false);
            if (!UpdateJinde)
            {
                EndUpdate();
                if (showWaiting)
                    WaitingCursor(this, false);
            }
        }

        /// <summary>
        /// Creates one tree node from a data row. Objects, Polevka and ObjednavaSD are labelled
        /// 'znacka - nazev' plus trailing spaces. Items use a format string chosen by
        /// radit_podle_por_cisel, with {0} znacka, {1} Varianta, {2} nazev and {3} por_cislo. Any
        /// other node type adds nothing.
        /// </summary>
        private void PridejUzel(DataRow dr, TYP_UZLU typ, TreeNode tn, bool donacitej, int index, FontStyle fStyle)
        {
            string popis = "";
            switch (typ)
            {
                case TYP_UZLU.Objekt:
                case TYP_UZLU.Polevka:
                case TYP_UZLU.ObjednavaSD:
                    popis = string.Format("{0} - {1}      ", dr["znacka"].ToString().TrimEnd(' '), dr["nazev"].ToString().TrimEnd(' '));
                    break;
                case TYP_UZLU.Polozka:
                    string radek = popis_bez_por_cis;
                    if (radit_podle_por_cisel)
                        radek = popis_s_por_cis;
                    popis = string.Format(radek,
                        dr["znacka"].ToString().TrimEnd(' '),
                        dr["Varianta"].ToString().TrimEnd(' '),
                        dr["nazev"].ToString().TrimEnd(' '), dr["por_cislo"].ToString().TrimEnd(' '));
                    break;
                default:
                    return;
            }
            TreeNode uzelProdat;
            // With donacitej the call comes from the refresh thread, so the node is built detached
            // and handed to the UI thread by BeginInvoke at position index. BeginInvoke only
            // queues the insert, so the Tag, font and colour set below may land before or after
            // the node is attached.
            if (donacitej)
            {
                uzelProdat = new TreeNode(popis);
                BeginInvoke(treeViewDelegate, tn, new TreeNode[] { uzelProdat }, index);
            }
            else
            {
                uzelProdat = tn.Nodes.Add(popis);
            }
            uzelProdat.Tag = new Uzel(dr);
            uzelProdat.NodeFont = new Font(this.Font, fStyle);
            // Item colours outside ASPE_LITE: pol_dod true gives the addendum-created colour;
            // otherwise any pocetDM not equal to a boxed int 0 gives the drawn-down colour, since
            // Equals checks the boxed type as well as the value.
            if(typ == TYP_UZLU.Polozka && SdileneObjekty.BeziciModul != TYP_MODULU.ASPE_LITE)
            {
                if (Equals(dr["pol_dod"], true))
                {
                    uzelProdat.ForeColor = QuareNia.SdileneCtrls.Barvy.PRZalozenaDodatkem;
                }
                else if (!Equals(dr["pocetDM"], 0))
                {
                    uzelProdat.ForeColor = QuareNia.SdileneCtrls.Barvy.PRCerpanaDodatkovana;
                }
                else
                {
                    uzelProdat.ForeColor = QuareNia.SdileneCtrls.Barvy.PRObycejna;
                }
            }
            // In ASPE_LITE colouring is skipped, and an item with nelin_roz above 0 gets an italic
            // font, replacing the style passed in fStyle.
            if (typ == TYP_UZLU.Polozka && SdileneObjekty.BeziciModul == TYP_MODULU.ASPE_LITE)
            {
                // pokud je nelinearni, uzel vypiseme kurzivou
                if (dr.Table.Columns.Contains("nelin_roz") &&
                    dr["nelin_roz"] != System.DBNull.Value &&
                    dr["nelin_roz"] != System.DBNull.Value && 
                    (int)dr["nelin_roz"] > 0)
                    uzelProdat.NodeFont = new Font(this.Font, FontStyle.Italic);
            }
            if (typ == TYP_UZLU.Objekt)
            {
                if (AspeClient.Tools.SdileneObjekty.ModulASPESpravce.TELDAREL && SdileneObjekty.BeziciModul != TYP_MODULU.ASPE_LITE)
                {
                    // With TELDAREL active, an object that has no assigned SPP is marked red and given
                    // a tooltip.
                    if (dr["k_teldarel_spp_v"] == System.DBNull.Value)
                    {
                        uzelProdat.ForeColor = System.Drawing.Color.Red;
                        uzelProdat.ToolTipText = StringResource.GetString("strSPPneprirazeno");
                    }
                }
            }
            PriradIkonu(uzelProdat, ((Uzel)uzelProdat.Tag).TypUzlu);
            // pokud je polevka bez cen, vetev odskocime
            if (!(typ == TYP_UZLU.Polevka ||
                  typ == TYP_UZLU.Polozka ||
                  typ == TYP_UZLU.ObjednavaSD)
                || (!dr.Table.Columns.Contains("pocet") || !Equals(dr["pocet"], 0)))
            {
                if (donacitej)
                {
                    TreeNode pr = new TreeNode("×");
                    BeginInvoke(treeViewDelegate, uzelProdat, new TreeNode[] { pr }, -1);
                }
                else
                    uzelProdat.Nodes.Add("×");
                // In the direct path the placeholder's Tag is cleared explicitly; a newly created
                // TreeNode already has a null Tag.
                if (!donacitej)
                    uzelProdat.Nodes[0].Tag = null;
            }
        }

        /// <summary>
        /// Projde DataSet a kontroluje jestli uz dany Node nen v tom strome. Pokud neni je to pridano
        /// </summary>
        /// <param name="ds">Dataset</param>
        /// <param name="tn">TreeNode</param>
        /// <param name="co_pridavam">TypUzlu</param>
        /// <param name="donacitej">Pokud je false projde se cely strom. Strom nebude obsahovat objekty ktere jsou jiz smazany. Pokud je true vylistuji se nove kody do konce stromu</param>
        /// <returns>Zda se aspon jedna vec do stromu pridala. True znamena ano, False ne.</returns>
        private bool KontrolujDataSetProtiStromu(DataSet ds, bool donacitej, TreeNode tn, TYP_UZLU co_pridavam)
        {
            // Returns true when at least one row was added, or when the selected node was found
            // deleted; removing other vanished nodes does not make it true.
            bool priadnoCoDoStromu = false;
            if (ds.Tables[0].Rows.Count == 0)
                return priadnoCoDoStromu;
            // Setting kod as the primary key enables Rows.Find in the removal pass; it requires
            // kod values in the table to be unique.
            ds.Tables[0].PrimaryKey = new DataColumn[] { ds.Tables[0].Columns["kod"] };
            int nacetlJsem = 0;
            int middlejAleMenckejNez = 0;
            // Rows are added only under a node tagged with a Uzel; otherwise the add loop is
            // skipped but the removal pass still runs.
            if (tn.Tag != null && tn.Tag is Uzel)
            {
                Uzel u = (Uzel)tn.Tag;

                DataRow[] rows;
                // Items are ordered by znacka and varianta or by por_cislo, matching the label
                // chosen in PridejUzel. Other types are ordered by znacka, with type 26 rows left
                // out unless ZobrazeniBezSD is set or the module is ASPE_LITE. Rows with kod 0 or
                // below are never added.
                if (co_pridavam == TYP_UZLU.Polozka)
                {
                    string orderBy = "znacka, varianta";
                    if (radit_podle_por_cisel)
                        orderBy = "por_cislo";
                    rows = ds.Tables[0].Select("kod > 0", orderBy);
                }
                else
                {
                    string orderBy = "znacka";
                    string where = "kod > 0";
                    if (!_ZobrazeniBezSD && SdileneObjekty.BeziciModul != TYP_MODULU.ASPE_LITE)
                        where = where + " and k_typ_uzlu <> 26";

                    rows = ds.Tables[0].Select(where, orderBy);

                }
                foreach (DataRow dr in rows)
                {
                    bool priadnoDoStromu = true;
                    // When refreshing, the search for an existing child with the same KodRStrom
                    // starts at the index of the previous match, so a match before that index is
                    // not found; a row matched this way is not added again.
                    if (donacitej)
                    {
                        int kodVDBNowy = (int)dr["kod"];
                        for (int i = middlejAleMenckejNez; i < tn.Nodes.Count; i++)
                        {
                            Uzel uz = (Uzel)tn.Nodes[i].Tag;
                            if (uz != null && uz.KodRStrom == kodVDBNowy)// kod uzlu v DB je stejny jako kod uzlu uz v strome tak ho may i ve stromu a je tedy zbytecne ho tam pridavat
                            {
                                middlejAleMenckejNez = i;
                                priadnoDoStromu = false;
                                break;
                            }
                        }
                    }
                    if (priadnoDoStromu)
                    {
                        // Children of a Synchcislo node are shown bold.
                        var fs = FontStyle.Regular;
                        if (u.TypUzlu == TYP_UZLU.Synchcislo)
                        {
                            fs = FontStyle.Bold;
                        }
                        // The node type comes from the row's k_typ_uzlu, not from co_pridavam. The
                        // insert position is nacetlJsem, the row's place in the sorted list, which
                        // also counts rows already present in the tree.
                        PridejUzel(dr, (TYP_UZLU)dr["k_typ_uzlu"], tn, donacitej, nacetlJsem, fs);
                        priadnoCoDoStromu = true;
                    }
                    nacetlJsem++;
                }

            }
            // Removal pass, only on refresh: a child is dropped when its KodRStrom is missing from
            // the whole table. Find searches all rows, so a child whose row was filtered out above
            // still stays. Children with a null Tag, such as the placeholder, or with KodRStrom -1
            // are kept.
            if (donacitej)
            {
                int kodVDBNowy = -1;
                if (SelectedNode != null && SelectedNode.Tag != null)
                {
                    kodVDBNowy = ((Uzel)SelectedNode.Tag).KodRStrom;
                }
                for (int i = tn.Nodes.Count - 1; i >= 0; i--)
                {
                    TreeNode tn1 = tn.Nodes[i];
                    Uzel uz = (Uzel)tn1.Tag;
                    if (uz != null && uz.KodRStrom != -1 && ds.Tables[0].Rows.Find(uz.KodRStrom) == null)// pokud to v dataSetu neni ani kod tam tedy nebude ani v DB
                    {
                        // If the vanished node is the selected one, UzToNekdoSmazal handles it
                        // before its removal is queued, and the method reports a change.
                        if (uz.KodRStrom == kodVDBNowy)// pokud je smazany uzel opravdu selectnuty tak nezapomenme na vsechno kolem
                        {
                            UzToNekdoSmazal(tn1);
                            priadnoCoDoStromu = true;
                        }   // je treba ho smazat, no :)
                        BeginInvoke(treeViewDelegate, tn, new TreeNode[] { tn1 }, -2);
                    }
                }
            }
            return priadnoCoDoStromu;
        }
    }
}
