/*
 * Reacts to a new selection in the drawdown tree by first settling unsaved edits on the previously
 * shown protocol, protocol item and variant panels, then filling the right-hand side for the new
 * node. Depending on the main tab it refreshes the documents, refreshes the synchro grid, docks
 * and loads the detail panel that matches the node type, or rebuilds the list grid. The toolbar's
 * add, delete and find buttons are then set from the node type, invoice or association links, the
 * closing date, the approval state and the current user's roles. The handler shares flags with
 * other members: isCancelingSave, _blokujSelect and treeView1._blokAfterSelectu stop it from
 * running again when it changes the selection itself. It also shares the lazily created panels,
 * which are reused across selections, and the cached tables dtCachePolozkyRozpoctu and
 * dtCacheZjistovaciProtokoly.
 */
using AspeClient.Tools;
using AspeSdilene;
using AspeSdilene.Enums;
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using AspeServer.Interface;
using System.Linq;
using AspeClient.modulAspe;
using AspeClient.modulAspe.Komponenty;
using AspeClient.modulRealizace.Controls.ZjistovaciProtokoly;
using AspeClient.modulRealizace.Controls.PolozkaZP;
using ToolBarButton = AspeClient.Tools.ToolBarButton;

namespace AspeClient.modulRealizace.Controls
{
    public partial class StromCerpani : AspeBaseControl, IntefaceProAktualizaciPoSkonceniSkrolu
    {
        #region EventHandlers

        /// <summary>
        /// Runs after each tree selection change. Setting treeView1.SelectedNode from code raises
        /// this event again, so every place here that moves the selection either sets a blocking
        /// flag first or relies on isCancelingSave to make the nested call do nothing.
        /// </summary>
        private void treeView1_AfterSelect(object sender, TreeViewEventArgs e)
        {
            // The cursor is reset before the early exits, so a wait cursor set elsewhere is
            // cleared even when the handler is blocked.
            this.Cursor = Cursors.Default;
            // Two independent guards: a flag on this control and one on the tree itself. The tree
            // flag is raised around the programmatic re-select that follows a successful item
            // save.
            if (_blokujSelect) return;
            if (treeView1._blokAfterSelectu) return;
            // A selection event without a node does nothing at all.
            if (e.Node == null) { }
            else
            {

                TreeNode NovyUzel = e.Node;
                // The node's Tag is expected to hold a NODEDATA; a node without one would fail in
                // this cast.
                NODEDATA DataNovyUzel = (NODEDATA)NovyUzel.Tag;
                // Stays at -1 unless a protocol save answered Yes or the list tab branch below
                // looks the protocol up from the tree. Later lookups such as the SD branch and the
                // protocol item branch pass it on as a protocol code.
                Int32 kodZPProAkualizaci = -1;

                // When a save dialog was cancelled, the code sets isCancelingSave and re-selects
                // the old node, which re-enters this handler. That nested call lands here, clears
                // the flag and skips all loading, so the old node stays displayed as it was.
                if (isCancelingSave)
                {
                    isCancelingSave = false;
                }
                else
                {
                    TreeNode TmpTree;
                    NODEDATA TmpNode;

                    // On the documents tab, only the document list is refreshed for the node's
                    // code and type. The save prompts and detail panels below do not run in this
                    // case.
                    if (((TabControl)_hlavni.TabControlHlavni).SelectedTab == _hlavni.tabPageDokumenty)
                    {
                        Int32 uzelKOD = DataNovyUzel.kod;
                        Int32 uzelTYPDATUZLU = (int)DataNovyUzel.TypDatUzlu;
                        _hlavni.ctrlDokumenty1.RefreshDokumenty(uzelKOD, uzelTYPDATUZLU);
                    }
                    else if (((TabControl)_hlavni.TabControlHlavni).SelectedTab == _hlavni.tabPageSynchroSeznamGrid)
                    {
                        // The synchro list control is built on first use. Its grid is created
                        // before NastavSynchroData is called, and later selections only recolour
                        // the existing grid.
                        if (ucSynchroSeznam != null) { ucSynchroSeznam.ObarvitFlexiGrid2(); }
                        else
                        {
                            #region Vytvoř
                            ucSynchroSeznam = new SynchroSeznam_proStromCerpani.SynchroSeznamProStromCerpani();
                            ucSynchroSeznam.hlavni = this;
                            ucSynchroSeznam.VytvorGridD();
                            NastavSynchroData();
                            #endregion
                        }
                        AspeServer.Interface.ImodulRealizace modul = null;
                        modul = SdileneObjekty.ModulASPESpravce.VratModulRealizace();
                        // On the synchro tab, a protocol card still loads the protocol panel even
                        // though it is not docked. This keeps ucZjistovaciProkol in step with the
                        // selected card for the later refresh and save logic.
                        if (DataNovyUzel.TypDatUzlu == AspeSdilene.Enums.TYP_UZLU.KARTA_ZPRACOVATELSKEHO_PROTOKOLU)
                        {
                            if (ucZjistovaciProkol == null)
                            {
                                ucZjistovaciProkol = new AspeClient.modulRealizace.Controls.ZjistovaciProtokoly.Udaje_ZjistovaciProtokol();
                            }
                            ucZjistovaciProkol.typ_obdobi_cerpani = typ_Obdobi_Cerpani;
                            ucZjistovaciProkol.JeVetevValorizace = JeVetevValorizace;
                            // A protocol card without a parent node leaves the handler at once.
                            // The later toolbar and menu updates are skipped for it as well.
                            if (NovyUzel.Parent == null)
                            {
                                return;
                            }
                            TmpTree = NovyUzel.Parent;
                            TmpNode = TmpTree.Tag as NODEDATA;
                            // The stage passed to the protocol panel is resolved from the parent
                            // node's tree keys, so a protocol card is expected to sit directly
                            // under its stage node.
                            ucZjistovaciProkol.ZobrazVetu(DataNovyUzel.kod, _var.VratEtapu(TmpNode.KodRStrom, TmpNode.KodRStromPredchudce),
                                _var, NovyUzel, _hlavni.kodVarianty);
                            ucZjistovaciProkol.PravoZapisu = GlobalObj.PravoZapisu;
                        }

                    }

                    #region UI Enablery

                    // The condition reduces to: the node is a VARIANTA, an ETAPA or an SD. For
                    // these three types the delete-child button is disabled, and the type-specific
                    // code below may change it again.
                    if (!((NovyUzel.Tag as NODEDATA).TypDatUzlu != AspeSdilene.Enums.TYP_UZLU.VARIANTA && (NovyUzel.Tag as NODEDATA).TypDatUzlu != AspeSdilene.Enums.TYP_UZLU.ETAPA) ||
                          (NovyUzel.Tag as NODEDATA).TypDatUzlu == AspeSdilene.Enums.TYP_UZLU.SD)
                        SdileneObjekty.AppToolBar.EnableToolBarButton(ToolBarButton.DeleteChild, false);

                    #endregion

                    // Pending edits are saved and the detail panel is loaded when the details tab
                    // is active. PotrebujiNacistPolozkuZP forces the same path from other tabs.
                    if (((TabControl)_hlavni.TabControlHlavni).SelectedTab == _hlavni.tabPageVpravo_Udaje || PotrebujiNacistPolozkuZP)
                    {
                        #region Uložení záložky vpravo_Udaje 

                        #region uložení do vpravo_udaje
                        AspeServer.Interface.ImodulRealizace modulr2;
                        // A fictitious node has no stored record behind it, so the whole save
                        // block is skipped and only the right panel is loaded.
                        if (DataNovyUzel.boolJeFiktivni == false)
                        {
                            #region uložení záložky pokud jsem na fiktiním uzlu tak se vůbec ukládat netřeba
                            // nejdříve ukládám změny v záložce zjišťovací protokol
                            if (ucZjistovaciProkol != null && ucZjistovaciProkol._boolJeZmena)
                            {
                                // _SavePermissionZP is consumed once. When it is false, the user
                                // gets a message, the pending change is dropped and the flag is
                                // set back to true for the next selection.
                                if (_SavePermissionZP)
                                {
                                    // The fictitious flag is captured before SaveUdaje runs, so
                                    // the Yes branch below works from its value as it was before
                                    // the save.
                                    Boolean? tmpFikt = ucZjistovaciProkol._boolJeFiktivni;
                                    DialogResult tmpSave = DialogResult.No;
                                    // Without write rights the user only sees the rights message.
                                    // tmpSave stays No, so the pending protocol changes are
                                    // treated exactly as if the user had declined to save.
                                    if (GlobalObj.PravoZapisu == false)
                                    {
                                        MessageBox.Show(GlobalObj.PravoHlaska, StringResource.GetString("strASPE"), MessageBoxButtons.OK, MessageBoxIcon.Hand);
                                    }
                                    else
                                    {
                                        tmpSave = ucZjistovaciProkol.SaveUdaje(true);
                                    }
                                    // Declining to save: a fictitious protocol node, one created
                                    // in the tree but never stored, is removed. The current
                                    // selection is expanded again and DataNovyUzel is re-read from
                                    // the tree's selected node, because removing a node can move
                                    // the selection. All change flags are cleared so the prompt
                                    // does not appear again.
                                    if (tmpSave == DialogResult.No)
                                    {
                                        if (ucZjistovaciProkol._boolJeFiktivni)
                                        {
                                            TreeNode tmpUzelParent = ucZjistovaciProkol._uzelZP.Parent;
                                            ucZjistovaciProkol._uzelZP.Remove();
                                            MyExpand(treeView1.SelectedNode);
                                            DataNovyUzel = (NODEDATA)treeView1.SelectedNode.Tag;
                                        }
                                        ucZjistovaciProkol._boolJeFiktivni = false;
                                        ucZjistovaciProkol._boolJeZmena = false;
                                        ucZjistovaciProkol._RefreshPolozkyPoSave = false;
                                    }
                                    else
                                        if (tmpSave == DialogResult.Cancel)
                                        {
                                            isCancelingSave = true;
                                            treeView1.SelectedNode = ucZjistovaciProkol._uzelZP;
                                            isCancelingSave = false;
                                            return;
                                        }
                                        else
                                            if (tmpSave == DialogResult.Yes)
                                            {
                                                // Both outcomes of a successful save record the
                                                // saved protocol's code. Later steps use it to
                                                // locate the protocol node again after the tree has
                                                // changed.
                                                if (tmpFikt == true)
                                                {
                                                    kodZPProAkualizaci = ucZjistovaciProkol._iAktualKodZjistovacihoProtokolu;
                                                }
                                                else
                                                {
                                                    #region obnoveni dat naleve

                                                    kodZPProAkualizaci = ucZjistovaciProkol._iAktualKodZjistovacihoProtokolu;

                                                    #endregion
                                                }
                                            }
                                }
                                else
                                {
                                    MessageBox.Show(StringResource.GetString("strNoPremissionSaveZP"),
                                        StringResource.GetString("strError"), MessageBoxButtons.OK, MessageBoxIcon.Hand);
                                    ucZjistovaciProkol._boolJeZmena = false;
                                    ucZjistovaciProkol._RefreshPolozkyPoSave = false;
                                    _SavePermissionZP = true;
                                }
                            }

                            // The same save protocol for the protocol item panel. _SavePermisionPR
                            // works like _SavePermissionZP: a false value drops the change once
                            // and is reset to true.
                            if (ucPolozkaZP != null && ucPolozkaZP._boolJeZmena)
                            {
                                if (_SavePermisionPR)
                                {
                                    DialogResult tmpSave = DialogResult.No;
                                    // As with the protocol, missing write rights leave tmpSave at
                                    // No, so item edits are discarded rather than saved.
                                    if (GlobalObj.PravoZapisu == false)
                                    {
                                        MessageBox.Show(GlobalObj.PravoHlaska, StringResource.GetString("strASPE"), MessageBoxButtons.OK, MessageBoxIcon.Hand);
                                    }
                                    else
                                    {
                                        tmpSave = ucPolozkaZP.SaveUdaje(true);
                                    }
                                    // Declining to save an item refreshes how the previous item
                                    // node (StaryUzel1) is shown through MyZmena2. Its first
                                    // argument is true only when the cached mn_fakturovano_akt is
                                    // negative: for example -5 gives true, while 0 or 3 give
                                    // false.
                                    if (tmpSave == DialogResult.No)
                                    {
                                        if (ucPolozkaZP._boolJeFiktivni)
                                        {
                                            ucPolozkaZP._boolJeFiktivni = false;
                                            // For a fictitious item the cache row is found by the
                                            // budget item code plus the protocol code taken from
                                            // the tree above StaryUzel1. A Select that returns no
                                            // row would make tmpRow[0] throw.
                                            NODEDATA tmpStaryNode = (NODEDATA)StaryUzel1.Tag;
                                            Int32 tmpKodnadPR = ZjistiKodZjistovakuZUzlu(StaryUzel1);
                                            DataRow[] tmpRow = dtCachePolozkyRozpoctu.Select(string.Format("kod = {0} and k_zjist_protokol = {1}", tmpStaryNode.kod, tmpKodnadPR));

                                            if (Convert.ToDecimal(tmpRow[0]["mn_fakturovano_akt"]) < decimal.Zero)
                                            {
                                                MyZmena2(true, tmpStaryNode.KodRStrom);
                                            }
                                            else
                                            {
                                                MyZmena2(false, tmpStaryNode.KodRStrom);
                                            }
                                        }
                                        else
                                        {
                                            NODEDATA tmpStaryNode = (NODEDATA)StaryUzel1.Tag;
                                            // A stored item is looked up by its own protocol item
                                            // code instead, through the kod_polozkyZP column.
                                            DataRow[] tmpRow = dtCachePolozkyRozpoctu.Select(string.Format("kod_polozkyZP = {0}", tmpStaryNode.kod));
                                            if (Convert.ToDecimal(tmpRow[0]["mn_fakturovano_akt"]) < decimal.Zero)
                                            {
                                                MyZmena2(true, tmpStaryNode.KodRStrom);
                                            }
                                            else
                                            {
                                                MyZmena2(false, tmpStaryNode.KodRStrom);
                                            }
                                        }
                                        ucPolozkaZP._boolJeZmena = false;
                                    }
                                    else if (tmpSave == DialogResult.Yes)
                                    {
                                        // After a successful save, an item whose quantity and
                                        // performed amount are both zero is turned back into a
                                        // fictitious node through PrevedPZPnaPR. DBNull counts as
                                        // zero here via VratJakoDecimalIDBnull, so null/null takes
                                        // this path too. StaryUzel1 is then cleared so that node
                                        // is not used again.
                                        if (GlobalObj.VratJakoDecimalIDBnull(ucPolozkaZP._dsUdaje_Save.Tables[0].Rows[0]["mnozstvi"]) == decimal.Zero
                       && GlobalObj.VratJakoDecimalIDBnull(ucPolozkaZP._dsUdaje_Save.Tables[0].Rows[0]["provedeno"]) == decimal.Zero)
                                        {
                                            ucPolozkaZP._boolJeFiktivni = true;
                                            PrevedPZPnaPR(StaryUzel1);
                                            StaryUzel1 = null;
                                        }
                                        else
                                        {
                                            // The protocol code taken from the tree is replaced by
                                            // the code of the protocol the item panel holds,
                                            // whenever the panel exists.
                                            Int32 iKod = ZjistiKodZjistovakuZUzlu(NovyUzel);
                                            if (ucPolozkaZP != null)
                                            {
                                                ucPolozkaZP.AktivujJeZmena(false);
                                                iKod = ucPolozkaZP._zjiPr.KodVety;
                                            }

                                            Int32 iKodPolozky = ucPolozkaZP._kodPolozkyRozpoctu;
                                            // The cached rows are reloaded only for a positive
                                            // protocol code. Resetting nactenoDetailne before each
                                            // NactiDetail call forces the detail to load again
                                            // instead of coming from the cache.
                                            if (iKod > 0)
                                            {
                                                DataRow novyRadek = dtCachePolozkyRozpoctu.Select("kod=" + iKodPolozky + " and k_zjist_protokol=" + iKod)[0];
                                                novyRadek["nactenoDetailne"] = false;
                                                NactiDetail(iKodPolozky, AspeSdilene.Enums.TYP_UZLU.POLOZKA_ZPRACOVATELSKEHO_PROTOKOLU, novyRadek);
                                                // After the primary row, the new protocol item is
                                                // added to the cache. Then every cached row with the
                                                // same budget item code is reloaded as a
                                                // supplementary item, so all protocols that contain
                                                // this budget item show current values.
                                                NovouPolozkuZPVlozitDoCache(ucPolozkaZP._iAktualKodPolozkyZP);
                                                DataRow[] tmpRadky = dtCachePolozkyRozpoctu.Select(string.Format("kod = {0}", iKodPolozky));
                                                foreach (DataRow tmp in tmpRadky)
                                                {
                                                    tmp["nactenoDetailne"] = false;
                                                    NactiDetail((int)tmp["kod"], AspeSdilene.Enums.TYP_UZLU.POLOZKA_ZPRACOVATELSKEHO_PROTOKOLU_DOD, tmp);
                                                }

                                            }
                                        }
                                        // The tree may have been changed by the save, so the
                                        // target node is found again by code and type. It is
                                        // re-selected under _blokAfterSelectu so the nested
                                        // AfterSelect returns immediately and this handler
                                        // continues with the fresh node.
                                        NovyUzel = NAjdi_UzelPodleKOdu(((NODEDATA)NovyUzel.Tag).kod, ((NODEDATA)NovyUzel.Tag).TypDatUzlu);
                                        treeView1._blokAfterSelectu = true;
                                        treeView1.SelectedNode = NovyUzel;
                                        treeView1._blokAfterSelectu = false;

                                    }
                                    // refresh v seznamu synchrolistu
                                    if (((TabControl)_hlavni.TabControlHlavni).SelectedTab == _hlavni.tabPageSynchroSeznamGrid)
                                    {
                                        // This tab test matches the one that created
                                        // ucSynchroSeznam at the top of the handler, so the
                                        // control exists when it is refreshed here.
                                        ucSynchroSeznam.RefreshUpProPolozkuZP(NovyUzel, true);
                                    }
                                    // Cancel is handled after the synchro refresh. The handler
                                    // re-selects the item node under isCancelingSave and stops,
                                    // keeping the unsaved item on screen.
                                    if (tmpSave == DialogResult.Cancel)
                                    {
                                        isCancelingSave = true;
                                        treeView1.SelectedNode = ucPolozkaZP._uzelPolozkaZP;
                                        isCancelingSave = false;
                                        return;
                                    }

                                }
                                else
                                {
                                    MessageBox.Show(StringResource.GetString("strNoPremissionSaveZP"),
                                        StringResource.GetString("strError"), MessageBoxButtons.OK, MessageBoxIcon.Hand);
                                    ucPolozkaZP._boolJeZmena = false;
                                    _SavePermisionPR = true;
                                }
                            }

                            #endregion

                            // Pending VELNEVIO data is saved first, before the variant's change flags
                            // are checked.
                            if (_hlavni.ucVar != null && _hlavni.ucVar.StojimNaVELNEVIO)
                                _hlavni.ucVar.ucVELNEVIOControl.Uloz(true);
                            // The variant panel has two change flags, and either one triggers the
                            // save prompt. Without write rights tmpSave stays No, and the node
                            // text and variant settings below are refreshed anyway.
                            if (_hlavni.ucVar != null && (_hlavni.ucVar._boolJeZmena || _hlavni.ucVar._boolJeZmenaVar))
                            {
                                DialogResult tmpSave = DialogResult.No;
                                if (GlobalObj.PravoZapisu == false)
                                {
                                    MessageBox.Show(GlobalObj.PravoHlaska, StringResource.GetString("strASPE"), MessageBoxButtons.OK, MessageBoxIcon.Hand);
                                }
                                else
                                {
                                    tmpSave = _hlavni.ucVar.SaveUdaje(true);
                                }

                                // The root node stands for the variant. On Cancel the selection
                                // goes back to it instead of to the node that was clicked.
                                TreeNode tmpNode = treeView1.Nodes[0];
                                if (tmpSave == DialogResult.Cancel)
                                {
                                    isCancelingSave = true;
                                    treeView1.SelectedNode = tmpNode;
                                    isCancelingSave = false;
                                    return;
                                }
                                tmpNode.Text = _hlavni.ucVar._var.VratPopisDoStromu();
                                // After a save, the variant's settings are re-read into this
                                // control through NastavUdajeVar. The isnull wrappers default a
                                // missing uzavirat_cerpani to 0 and both povolit_precerpani_*
                                // flags to 1.
                                DataSet ds = _hlavni.ucVar._var.VratVlastnosti("rozlisovat_stornoZP", "dat_uzaverky", "isnull(uzavirat_cerpani,0) as uzavirat_cerpani",
                                    "isnull(povolit_precerpani_fakt,1) as povolit_precerpani_fakt", "isnull(povolit_precerpani_prov,1) as povolit_precerpani_prov");
                                NastavUdajeVar(ds);
                                _hlavni.ucVar._boolJeZmenaVar = false;
                                _hlavni.ucVar._boolJeZmena = false;
                                // The root's text has just changed, so the order of the nodes
                                // under it is checked again.
                                OsetriSortUzlu(tmpNode);
                                // tady se updatuje celý strom pokud se měnil typ valorizace !!! mění se hodnoty v propocet hodnot zpracovatelského protokolu
                                if (_hlavni.ucVar._boolJeZmenaTypuValorizace)

                                {

                                    // A changed valorisation type alters values across the whole
                                    // tree, so the tree is reloaded in full rather than patched.
                                    // bylProvedenImport is set before NactiStrom, and the
                                    // valorisation change flag is cleared afterwards.
                                    bylProvedenImport = true;
                                    NactiStrom();
                                    _hlavni.ucVar.AktivujJeZmenatypuValorizaci(false);
                                }
                            }

                            this.Cursor = Cursors.Default;

                        }//else na !boolFiktivni
                        #endregion

                        #endregion

                        #region pravý tab

                        modulr2 = null;
                        modulr2 = SdileneObjekty.ModulASPESpravce.VratModulRealizace();
                        // Chooses which detail control goes into the right tab and how the toolbar
                        // is set for it. Each case docks the control before loading data into it.
                        switch (DataNovyUzel.TypDatUzlu)
                        {
                            case AspeSdilene.Enums.TYP_UZLU.VARIANTA:
                                #region Zobrazí se záložka varianta
                                // The variant panel is the shared order-detail control taken from
                                // GlobalObj.hlavniAspeControl, not one owned by this tree. Adding
                                // children and searching are turned off on the variant node.
                                _hlavni.ucVar = GlobalObj.hlavniAspeControl.udajeZakazka;
                                NadokujZvolenyControlDoPravehoTabuUdaje(_hlavni.ucVar);

                                _hlavni.ucVar.ZobrazVetu(_hlavni.kodVarianty);
                                _hlavni.ucVar._uzelZak = null;
                                SdileneObjekty.AppToolBar.EnableToolBarButton(ToolBarButton.AddChild, false);
                                SdileneObjekty.AppToolBar.EnableToolBarButton(ToolBarButton.FindADocument, false);
                                SdileneObjekty.AppToolBar.EnableToolBarButton(ToolBarButton.Find, false);

                                #endregion //zobrazí záložka variant
                                break;
                            case AspeSdilene.Enums.TYP_UZLU.ETAPA:
                                #region Zobrazí se záložka rozpočet

                                // The stage panel is created once and its event is hooked only at
                                // creation. Later selections call Init with the current variant,
                                // so the handler is never attached twice.
                                if (_hlavni.ucOb == null)
                                {
                                    _hlavni.ucOb = new AspeClient.Rozpocet.ucUdaje.ucObjektUdaje(_var);
                                    _hlavni.ucOb.AfterSchvaleniPolozekSProzatimniCenou += new EventHandler(ucOb_AfterSchvaleniPolozekSProzatimniCenou);
                                }
                                else
                                    _hlavni.ucOb.Init(_var);
                                SdileneObjekty.AppToolBar.EnableToolBarButton(ToolBarButton.FindADocument, false);
                                NadokujZvolenyControlDoPravehoTabuUdaje(_hlavni.ucOb);
                                // The second node passed to the panel is the stage's parent. It is
                                // either the variant itself or a parent stage, for stages nested
                                // under other stages.
                                IEtapa tmpI = _var.VratEtapu(DataNovyUzel.KodRStrom, DataNovyUzel.KodRStromPredchudce);
                                IPrvek tmpPrvek = tmpI.Parent;
                                AspeClient.Rozpocet.Uzel tmpUzel1 = new AspeClient.Rozpocet.Uzel(DataNovyUzel.kod, DataNovyUzel.KodRStrom, DataNovyUzel.KodRStromPredchudce, AspeSdilene.Enums.TYP_UZLU.ETAPA);
                                AspeClient.Rozpocet.Uzel tmpUzel2;
                                if (tmpPrvek.TypPrvku == AspeSdilene.Enums.TYP_UZLU.VARIANTA)
                                {
                                    tmpUzel2 = new AspeClient.Rozpocet.Uzel(_var.KodVety, _var.KodRStrom, _var.KodPredchudceRStrom, AspeSdilene.Enums.TYP_UZLU.VARIANTA);
                                }
                                else
                                {
                                    tmpI = tmpPrvek as IEtapa;
                                    tmpUzel2 = new AspeClient.Rozpocet.Uzel(tmpI.KodVety, tmpI.KodRStrom, tmpI.KodPredchudceRStrom, AspeSdilene.Enums.TYP_UZLU.ETAPA);
                                }
                                _hlavni.ucOb.AktVarianta = this._var;
                                _hlavni.ucOb.Zobraz(tmpUzel1, tmpUzel2);
                                // Adding children under a stage follows the user's write right.
                                SdileneObjekty.AppToolBar.EnableToolBarButton(ToolBarButton.AddChild, GlobalObj.PravoZapisu);
                                SdileneObjekty.AppToolBar.EnableToolBarButton(ToolBarButton.Find, false);

                                #endregion //zobrazí se záložka rozpočet
                                break;
                            case AspeSdilene.Enums.TYP_UZLU.SD:
                                #region Zobrazí se záložka stav díla

                                // Like the stage panel, the SD panel is created once and then
                                // re-initialised with the current variant.
                                if (_hlavni.ucSD == null)
                                {
                                    _hlavni.ucSD = new AspeClient.Rozpocet.ucUdaje.ucSDudaje(_var);
                                }
                                else
                                    _hlavni.ucSD.Init(_var);
                                NadokujZvolenyControlDoPravehoTabuUdaje(_hlavni.ucSD);
                                SdileneObjekty.AppToolBar.EnableToolBarButton(ToolBarButton.FindADocument, false);
                                // An SD node without a parent is reached by selecting the protocol
                                // card with kodZPProAkualizaci and then finding the SD node in
                                // that branch. The card becomes TmpTree. These selections are made
                                // without a blocking flag, so each one raises AfterSelect again.
                                if (NovyUzel.Parent == null)
                                {
                                    treeView1.SelectedNode = NAjdi_UzelPodleKOdu(kodZPProAkualizaci, AspeSdilene.Enums.TYP_UZLU.KARTA_ZPRACOVATELSKEHO_PROTOKOLU);
                                    TmpTree = treeView1.SelectedNode;
                                    treeView1.SelectedNode = NajitUzelPodleKOduPodVetvi(DataNovyUzel.kod, DataNovyUzel.TypDatUzlu, treeView1.SelectedNode);
                                }
                                else
                                {
                                    TmpTree = NovyUzel.Parent;
                                }
                                // The parent is passed as an ETAPA node to the SD panel, whatever
                                // node type it holds in the tree.
                                TmpNode = TmpTree.Tag as NODEDATA;
                                tmpUzel1 = new AspeClient.Rozpocet.Uzel(DataNovyUzel.kod, DataNovyUzel.KodRStrom, DataNovyUzel.KodRStromPredchudce, AspeSdilene.Enums.TYP_UZLU.SD);
                                tmpUzel2 = new AspeClient.Rozpocet.Uzel(TmpNode.kod, TmpNode.KodRStrom, TmpNode.KodRStromPredchudce, AspeSdilene.Enums.TYP_UZLU.ETAPA);

                                _hlavni.ucSD.AktVarianta = this._var;
                                _hlavni.ucSD.Zobraz(tmpUzel1, tmpUzel2);
                                SdileneObjekty.AppToolBar.EnableToolBarButton(ToolBarButton.AddChild, false);
                                SdileneObjekty.AppToolBar.EnableToolBarButton(ToolBarButton.Find, false);
                                #endregion
                                break;
                            case AspeSdilene.Enums.TYP_UZLU.KARTA_ZPRACOVATELSKEHO_PROTOKOLU:
                                #region Zobrazí se záložka zjišťovací protokol
                                // Delete and find-document start enabled here. The checks below
                                // can only turn them off again.
                                SdileneObjekty.AppToolBar.EnableToolBarButton(ToolBarButton.DeleteChild, true);
                                SdileneObjekty.AppToolBar.EnableToolBarButton(ToolBarButton.FindADocument, true);
                                SdileneObjekty.AppToolBar.EnableToolBarButton(ToolBarButton.Find, false);
                                if (ucZjistovaciProkol == null)
                                {
                                    ucZjistovaciProkol = new AspeClient.modulRealizace.Controls.ZjistovaciProtokoly.Udaje_ZjistovaciProtokol();
                                }
                                ucZjistovaciProkol.typ_obdobi_cerpani = typ_Obdobi_Cerpani;
                                ucZjistovaciProkol.JeVetevValorizace = JeVetevValorizace;


                                NadokujZvolenyControlDoPravehoTabuUdaje(ucZjistovaciProkol);
                                if (NovyUzel.Parent == null)
                                {
                                    return;
                                }
                                else
                                {
                                    TmpTree = NovyUzel.Parent;
                                }
                                TmpNode = TmpTree.Tag as NODEDATA;
                                ucZjistovaciProkol.ZobrazVetu(DataNovyUzel.kod, _var.VratEtapu(TmpNode.KodRStrom, TmpNode.KodRStromPredchudce),
                                    _var, NovyUzel, _hlavni.kodVarianty);

                                ucZjistovaciProkol.PravoZapisu = GlobalObj.PravoZapisu;

                                // A fictitious protocol shown while its supplementary-data section
                                // is selected has that section selected again through SelectUdaje.
                                if (DataNovyUzel.boolJeFiktivni && ucZjistovaciProkol.DoplnujiciUdajeSelected)
                                {
                                    ucZjistovaciProkol.SelectUdaje();
                                }
                                // A fictitious protocol cannot receive children, be deleted or
                                // have documents searched until it is stored.
                                SdileneObjekty.AppToolBar.EnableToolBarButton(ToolBarButton.AddChild, GlobalObj.PravoZapisu && !ucZjistovaciProkol._boolJeFiktivni);
                                SdileneObjekty.AppToolBar.EnableToolBarButton(ToolBarButton.DeleteChild, !ucZjistovaciProkol._boolJeFiktivni);
                                SdileneObjekty.AppToolBar.EnableToolBarButton(ToolBarButton.FindADocument, !ucZjistovaciProkol._boolJeFiktivni);
                                // A protocol already linked to an invoice or to an association
                                // cannot be deleted. DBNull and 0 both count as not linked.
                                if (GlobalObj.VratJakoDecimalIDBnull(ucZjistovaciProkol._dsUdaje.Tables[0].Rows[0]["k_faktura"]) > decimal.Zero
                                    || GlobalObj.VratJakoDecimalIDBnull(ucZjistovaciProkol._dsUdaje.Tables[0].Rows[0]["k_ZP_sdruzeni"]) > decimal.Zero)
                                {
                                    SdileneObjekty.AppToolBar.EnableToolBarButton(ToolBarButton.DeleteChild, false);
                                }
                                else
                                {
                                    // Within a closed period, deletion and document search are
                                    // blocked: the closing date is on or after the issue day,
                                    // compared by date only. A protocol issued on the closing day
                                    // is therefore locked here.
                                    if (ucZjistovaciProkol.uzavirat_cerpani && ucZjistovaciProkol.dat_uzaverky.Date >= Convert.ToDateTime(ucZjistovaciProkol._dsUdaje.Tables[0].Rows[0]["vystaveni"]).Date)
                                    {
                                        SdileneObjekty.AppToolBar.EnableToolBarButton(ToolBarButton.DeleteChild, false);
                                        SdileneObjekty.AppToolBar.EnableToolBarButton(ToolBarButton.FindADocument, false);
                                    }
                                    else
                                        if (modulr2.zobrazitStavZP((int)dsTreeCache.Tables["Varianta"].Rows[0]["kod"]))
                                        {
                                            // State 1 always blocks deletion. State 2 needs the
                                            // REAL_SCHVAL_ZP_del role and states 0 and 3 need
                                            // REAL_NESCHV_ZP_del; each role check uses the rezim
                                            // configuration value.
                                            switch (ucZjistovaciProkol.udaje_ZjistovaciProtokol_Udaje1.KodStavu)
                                            {
                                                case 1://neschvaleno
                                                    SdileneObjekty.AppToolBar.EnableToolBarButton(ToolBarButton.DeleteChild, false);
                                                    break;
                                                case 2://schválené
                                                    if (!(AspeClient.Tools.SdileneObjekty.ModulASPESpravce as ISecurity).RoleAktualnihoUzivateleObsahuje("REAL_SCHVAL_ZP_del", AspeClient.Tools.SdileneObjekty.GetAppConfigSettings("rezim")))
                                                        SdileneObjekty.AppToolBar.EnableToolBarButton(ToolBarButton.DeleteChild, false);
                                                    break;
                                                case 0://neurčen
                                                case 3://nesschválené
                                                    if (!(AspeClient.Tools.SdileneObjekty.ModulASPESpravce as ISecurity).RoleAktualnihoUzivateleObsahuje("REAL_NESCHV_ZP_del", AspeClient.Tools.SdileneObjekty.GetAppConfigSettings("rezim")))
                                                        SdileneObjekty.AppToolBar.EnableToolBarButton(ToolBarButton.DeleteChild, false);
                                                    break;
                                            }
                                        }
                                }

                                #endregion
                                break;
                            // A supplementary protocol is loaded without a stage. Document search
                            // stays off for it, and only an invoice or association link disables
                            // deletion.
                            case AspeSdilene.Enums.TYP_UZLU.KARTA_ZPRACOVATELSKEHO_PROTOKOLU_DOD:
                                #region Zobrazí se záložka zjišťovací protokol
                                SdileneObjekty.AppToolBar.EnableToolBarButton(ToolBarButton.DeleteChild, true);
                                SdileneObjekty.AppToolBar.EnableToolBarButton(ToolBarButton.FindADocument, false);
                                SdileneObjekty.AppToolBar.EnableToolBarButton(ToolBarButton.Find, false);
                                if (ucZjistovaciProkol == null)
                                {
                                    ucZjistovaciProkol = new AspeClient.modulRealizace.Controls.ZjistovaciProtokoly.Udaje_ZjistovaciProtokol();
                                }
                                ucZjistovaciProkol.typ_obdobi_cerpani = typ_Obdobi_Cerpani;
                                NadokujZvolenyControlDoPravehoTabuUdaje(ucZjistovaciProkol);

                                // The parent is read without a null check, unlike the main
                                // protocol case. A supplementary card is expected to always have a
                                // parent node.
                                TmpTree = NovyUzel.Parent;
                                TmpNode = TmpTree.Tag as NODEDATA;


                                ucZjistovaciProkol.ZobrazVetu(DataNovyUzel.kod,
                                    _var, NovyUzel);

                                ucZjistovaciProkol.PravoZapisu = GlobalObj.PravoZapisu;
                                SdileneObjekty.AppToolBar.EnableToolBarButton(ToolBarButton.AddChild, GlobalObj.PravoZapisu);
                                if (GlobalObj.VratJakoDecimalIDBnull(ucZjistovaciProkol._dsUdaje.Tables[0].Rows[0]["k_faktura"]) > decimal.Zero
                                    || GlobalObj.VratJakoDecimalIDBnull(ucZjistovaciProkol._dsUdaje.Tables[0].Rows[0]["k_zp_sdruzeni"]) > decimal.Zero)
                                {
                                    SdileneObjekty.AppToolBar.EnableToolBarButton(ToolBarButton.DeleteChild, false);
                                }
                                #endregion
                                break;
                            case AspeSdilene.Enums.TYP_UZLU.POLOZKA_ZPRACOVATELSKEHO_PROTOKOLU:
                            case AspeSdilene.Enums.TYP_UZLU.POLOZKA_ZPRACOVATELSKEHO_PROTOKOLU_DOD:

                                #region Zobrazí se záložka položka ZP   
                                SdileneObjekty.AppToolBar.EnableToolBarButton(ToolBarButton.FindADocument, false);
                                SdileneObjekty.AppToolBar.EnableToolBarButton(ToolBarButton.Find, false);
                                // The item panel is created once, and its node-format event is
                                // wired to MyZmena2 at that point only. The three settings below
                                // are copied on every selection, because the variant settings can
                                // change after a variant save.
                                if (ucPolozkaZP == null)
                                {
                                    ucPolozkaZP = new AspeClient.modulRealizace.Controls.PolozkaZP.Udaje_PolozkaZP(KodZakazky);
                                    ucPolozkaZP.udaje_PolozkaZP_Udaje1.MyZmenaNode += new AspeClient.modulRealizace.Controls.PolozkaZP.Udaje.Udaje_PolozkaZP_Udaje.ZmenFormatNode(MyZmena2);
                                }
                                ucPolozkaZP.RozlisovatStornoZP = RozlisovatStornoZP;
                                ucPolozkaZP.PovolitPrecerpaniFakt = PovolitPrecerpaniFakt;
                                ucPolozkaZP.PovolitPrecerpaniProv = PovolitPrecerpaniProv;
                                NadokujZvolenyControlDoPravehoTabuUdaje(ucPolozkaZP);
                                NODEDATA DataUzelZP = (NODEDATA)NovyUzel.Tag;
                                TreeNode treeViewNode = NovyUzel;
                                // Supplementary items can be deleted and primary items cannot. The
                                // checks further down may still disable deletion for supplementary
                                // items.
                                if (DataUzelZP.TypDatUzlu == AspeSdilene.Enums.TYP_UZLU.POLOZKA_ZPRACOVATELSKEHO_PROTOKOLU_DOD)
                                {
                                    SdileneObjekty.AppToolBar.EnableToolBarButton(ToolBarButton.DeleteChild, true);
                                }
                                else
                                {
                                    SdileneObjekty.AppToolBar.EnableToolBarButton(ToolBarButton.DeleteChild, false);
                                }
                                // Walks up to the owning protocol card. If the root is reached
                                // first, DataUzelZP is left holding the root's data and
                                // treeViewNode is the root.
                                while (DataUzelZP.TypDatUzlu != TYP_UZLU.KARTA_ZPRACOVATELSKEHO_PROTOKOLU)
                                {
                                    if (treeViewNode.Parent == null)
                                        break;
                                    treeViewNode = treeViewNode.Parent;
                                    DataUzelZP = treeViewNode.Tag as NODEDATA;
                                }


                                // Climbs the budget item's parent chain to its SD element. If
                                // there is none, ksd ends as null and is passed on as null.
                                AspeServer.Interface.IPolozkaRozpoctu polRozp = _var.VratPolozkuRozpoctu(DataNovyUzel.KodRStrom, DataNovyUzel.KodRStromPredchudce);
                                AspeServer.Interface.IPrvek ksd = polRozp;
                                while (ksd != null && ksd.TypPrvku != AspeSdilene.Enums.TYP_UZLU.SD)
                                    ksd = ksd.Parent;
                                int kodPolZP = -1;
                                // Only supplementary items pass their own code. A primary item
                                // passes -1, and the state and approval checks below are skipped
                                // for it.
                                if (DataNovyUzel.TypDatUzlu == TYP_UZLU.POLOZKA_ZPRACOVATELSKEHO_PROTOKOLU_DOD)
                                    kodPolZP = DataNovyUzel.kod;
                                // When the climb ended at the root without a card and proRef is
                                // off, the protocol is opened by kodZPProAkualizaci instead. That
                                // card is then selected and expanded, and the search runs inside
                                // it. These selections re-raise AfterSelect.
                                if (treeViewNode.Parent == null && !proRef)
                                {
                                    ucPolozkaZP.ZobrazVetu(kodPolZP, (AspeServer.Interface.IStavebniDil)ksd, _var, _ImodulAspe.OtevriZjistovaciProtokol(kodZPProAkualizaci), NovyUzel, KodZakazky);
                                    treeView1.SelectedNode = NAjdi_UzelPodleKOdu(kodZPProAkualizaci, AspeSdilene.Enums.TYP_UZLU.KARTA_ZPRACOVATELSKEHO_PROTOKOLU);
                                    treeView1.SelectedNode.ExpandAll();
                                    treeView1.SelectedNode = NajitUzelPodleKOduPodVetvi(DataUzelZP.kod, DataUzelZP.TypDatUzlu, treeView1.SelectedNode);
                                }
                                else
                                {
                                    ucPolozkaZP.ZobrazVetu(kodPolZP, (AspeServer.Interface.IStavebniDil)ksd, _var, _ImodulAspe.OtevriZjistovaciProtokol(DataUzelZP.kod), NovyUzel, KodZakazky);
                                }
                                ucPolozkaZP.PravoZapisu = GlobalObj.PravoZapisu;
                                SdileneObjekty.AppToolBar.EnableToolBarButton(ToolBarButton.AddChild, false);

                                // Nodes drawn in this exact grey (ARGB 255,195,195,195) make the
                                // quantity read-only whatever other rights apply.
                                if (NovyUzel.ForeColor == Color.FromArgb(255, 195, 195, 195))
                                    ucPolozkaZP.udaje_PolozkaZP_Udaje1.nastavReadOnlyMnozstviNaPolozce(true);

                                //Jestli je v uzavřeném období nebo je už nějaká fakturačce, tak dané pole je READ ONLY, jinak se normálně nastaví práva

                                //hledání stavu
                                int Stav = 0;
                                // The state rule matches the list tab branch. For example
                                // teldarel_schvaleno null with a datum_neschvaleno date gives 3,
                                // and teldarel_schvaleno false gives 1.
                                if (kodPolZP != -1)
                                {
                                    DataSet dsStavPolozkyZP = modulr2.VratDataStavPolozkyZP(kodPolZP);
                                    // State from the approval row: teldarel_schvaleno null and
                                    // datum_neschvaleno null gives 0; teldarel_schvaleno null and a
                                    // date gives 3; true gives 2; false gives 1. No row leaves 0.
                                    if (dsStavPolozkyZP.Tables[0].Rows.Count != 0)
                                        if (dsStavPolozkyZP.Tables[0].Rows[0]["teldarel_schvaleno"] == DBNull.Value)
                                            if (dsStavPolozkyZP.Tables[0].Rows[0]["datum_neschvaleno"] == DBNull.Value)
                                                Stav = 0;
                                            else
                                                Stav = 3;
                                        else if ((Boolean)dsStavPolozkyZP.Tables[0].Rows[0]["teldarel_schvaleno"] == true)
                                            Stav = 2;
                                        else Stav = 1;
                                    // ZPvUzavrenemObdobi is a field, so its value stays for other
                                    // members after this handler. Here the closing date must be
                                    // strictly after the issue day, so an item of a protocol
                                    // issued on the closing day stays editable.
                                    ZPvUzavrenemObdobi = false;
                                    if (ucPolozkaZP.uzavirat_cerpani && ucPolozkaZP.dat_uzaverky.Date > ucPolozkaZP.VystaveniZP.Date)
                                    {
                                        ZPvUzavrenemObdobi = true;
                                    }
                                    // Invoice or association links take priority over everything
                                    // else: the item is disabled and cannot be deleted, whatever
                                    // its state or the user's roles.
                                    if (ucPolozkaZP.k_faktura > 0 || ucPolozkaZP.k_ZP_sdruzeni > 0)
                                    {
                                        ucPolozkaZP.udaje_PolozkaZP_Udaje1.nastavEnabledZP(false);
                                        SdileneObjekty.AppToolBar.EnableToolBarButton(ToolBarButton.DeleteChild, false);
                                    }
                                    else
                                    {
                                        if (ZPvUzavrenemObdobi)
                                        {
                                            ucPolozkaZP.udaje_PolozkaZP_Udaje1.nastavEnabledZP(false);
                                            SdileneObjekty.AppToolBar.EnableToolBarButton(ToolBarButton.DeleteChild, false);
                                        }
                                        else
                                        {
                                            // The item is first enabled. With state display on,
                                            // states 0 and 3 need REAL_NESCHV_ZP_edit, state 2
                                            // needs REAL_SCHVAL_ZP_edit, and state 1 is always
                                            // disabled.
                                            ucPolozkaZP.udaje_PolozkaZP_Udaje1.nastavEnabledZP(true);
                                            if (modulr2.zobrazitStavZP((int)dsTreeCache.Tables["Varianta"].Rows[0]["kod"]))
                                            {
                                                switch (Stav)
                                                {
                                                    case 0://neurceny stav
                                                        //nemám právo opravovat nic
                                                        if (!(AspeClient.Tools.SdileneObjekty.ModulASPESpravce as ISecurity).RoleAktualnihoUzivateleObsahuje("REAL_NESCHV_ZP_edit", AspeClient.Tools.SdileneObjekty.GetAppConfigSettings("rezim")))
                                                            ucPolozkaZP.udaje_PolozkaZP_Udaje1.nastavEnabledZP(false);
                                                        else
                                                            ucPolozkaZP.udaje_PolozkaZP_Udaje1.nastavEnabledZP(true);
                                                        break;
                                                    case 1://neschvaleno
                                                        ucPolozkaZP.udaje_PolozkaZP_Udaje1.nastavEnabledZP(false);
                                                        break;
                                                    case 2://schválené
                                                        //nemám právo na úpravu rozpracováná schválené ZP
                                                        if (!(AspeClient.Tools.SdileneObjekty.ModulASPESpravce as ISecurity).RoleAktualnihoUzivateleObsahuje("REAL_SCHVAL_ZP_edit", AspeClient.Tools.SdileneObjekty.GetAppConfigSettings("rezim")))
                                                            ucPolozkaZP.udaje_PolozkaZP_Udaje1.nastavEnabledZP(false);
                                                        else
                                                            ucPolozkaZP.udaje_PolozkaZP_Udaje1.nastavEnabledZP(true);
                                                        break;
                                                    case 3://nesceválené
                                                        //nemám práva na úpravu nesschválených protokolů
                                                        if (!(AspeClient.Tools.SdileneObjekty.ModulASPESpravce as ISecurity).RoleAktualnihoUzivateleObsahuje("REAL_NESCHV_ZP_edit", AspeClient.Tools.SdileneObjekty.GetAppConfigSettings("rezim")))
                                                            ucPolozkaZP.udaje_PolozkaZP_Udaje1.nastavEnabledZP(false);
                                                        else
                                                            ucPolozkaZP.udaje_PolozkaZP_Udaje1.nastavEnabledZP(true);
                                                        break;
                                                }
                                            }
                                        }
                                    }
                                }
                                else
                                {
                                    // Primary items use the same locks without any state check,
                                    // and they can never be deleted from here.
                                    if ((ucPolozkaZP.uzavirat_cerpani && ucPolozkaZP.dat_uzaverky.Date > ucPolozkaZP.VystaveniZP.Date) || ucPolozkaZP.k_faktura > 0 || ucPolozkaZP.k_ZP_sdruzeni > 0)
                                    {
                                        ucPolozkaZP.udaje_PolozkaZP_Udaje1.nastavEnabledZP(false);
                                    }
                                    SdileneObjekty.AppToolBar.EnableToolBarButton(ToolBarButton.DeleteChild, false);
                                }

                                break;

                            #endregion
                            case AspeSdilene.Enums.TYP_UZLU.VALORIZACE:
                                #region Zobrazí se záložka valorizace
                                SdileneObjekty.AppToolBar.EnableToolBarButton(ToolBarButton.DeleteChild, false);
                                SdileneObjekty.AppToolBar.EnableToolBarButton(ToolBarButton.Find, false);
                                // The valorisation panel is built with the variant code current at
                                // creation and is not re-initialised on later selections.
                                if (ucUdajeValorizace == null)
                                {
                                    ucUdajeValorizace = new Udaje_Valorizace(_var.KodVety);
                                }

                                SdileneObjekty.AppToolBar.EnableToolBarButton(ToolBarButton.FindADocument, false);
                                NadokujZvolenyControlDoPravehoTabuUdaje(ucUdajeValorizace);
                                TmpTree = NovyUzel.Parent;
                                TmpNode = TmpTree.Tag as NODEDATA;

                                SdileneObjekty.AppToolBar.EnableToolBarButton(ToolBarButton.AddChild, GlobalObj.PravoZapisu);
                                #endregion
                                break;
                        }

                        #endregion       //zavírá eventhandlerpravý tab
                    }
                    else if (((TabControl)_hlavni.TabControlHlavni).SelectedTab == _hlavni.tabPageVpravo_Seznam)
                    {
                        // _boolBlokujSeznam skips rebuilding the list grid, but the toolbar is
                        // still updated.
                        if (_boolBlokujSeznam == false)
                        {
                            NastavXGrid(NovyUzel);
                        }
                        AspeServer.Interface.ImodulRealizace modulr1;
                        modulr1 = SdileneObjekty.ModulASPESpravce.VratModulRealizace();
                        SdileneObjekty.AppToolBar.EnableToolBarButton(ToolBarButton.DeleteChild, false);
                        SdileneObjekty.AppToolBar.EnableToolBarButton(ToolBarButton.Find, false);

                        if ((NovyUzel.Tag as NODEDATA).TypDatUzlu == TYP_UZLU.KARTA_ZPRACOVATELSKEHO_PROTOKOLU)
                            SdileneObjekty.AppToolBar.EnableToolBarButton(ToolBarButton.Find, true);

                        // Deletion is offered on the list tab only for protocol cards,
                        // supplementary protocol cards and supplementary items. Search is offered
                        // for protocol cards alone.
                        if ((NovyUzel.Tag as NODEDATA).TypDatUzlu == AspeSdilene.Enums.TYP_UZLU.POLOZKA_ZPRACOVATELSKEHO_PROTOKOLU_DOD ||
                            (NovyUzel.Tag as NODEDATA).TypDatUzlu == AspeSdilene.Enums.TYP_UZLU.KARTA_ZPRACOVATELSKEHO_PROTOKOLU ||
                            (NovyUzel.Tag as NODEDATA).TypDatUzlu == AspeSdilene.Enums.TYP_UZLU.KARTA_ZPRACOVATELSKEHO_PROTOKOLU_DOD)
                            SdileneObjekty.AppToolBar.EnableToolBarButton(ToolBarButton.DeleteChild, true);

                        // The approval-based locks below apply only when the variant shows
                        // protocol states, and only for these three node types.
                        if (modulr1.zobrazitStavZP((int)dsTreeCache.Tables["Varianta"].Rows[0]["kod"]) &&
                            ((NovyUzel.Tag as NODEDATA).TypDatUzlu == AspeSdilene.Enums.TYP_UZLU.KARTA_ZPRACOVATELSKEHO_PROTOKOLU ||
                             (NovyUzel.Tag as NODEDATA).TypDatUzlu == AspeSdilene.Enums.TYP_UZLU.KARTA_ZPRACOVATELSKEHO_PROTOKOLU_DOD ||
                             (NovyUzel.Tag as NODEDATA).TypDatUzlu == AspeSdilene.Enums.TYP_UZLU.POLOZKA_ZPRACOVATELSKEHO_PROTOKOLU_DOD))
                        {
                            int Stav = 0;

                            //zjišťuje kod Zjistováku ze stromu abychom mohli blokovat tlačítka po dobu schválení
                            kodZPProAkualizaci = ZjistiKodZjistovakuZUzlu(NovyUzel);
                            DataSet dsStavZP = modulr1.VratDataStavZP(kodZPProAkualizaci);

                            // nutně musím dotáhnout není to sice nejhezčí ale jelikož nechci vyvolávat stále metody natahující daný protokol, tak takhle
                            int kodFaktury = 0;
                            int kodZPSdruzeni = 0;
                            object vystaveniZPprac = null;
                            object datUzaver = null;
                            bool uzavCerpani = false;
                            // These values come from the cached protocol table rather than the
                            // server. Both branches read the same columns and use the main
                            // control's closing settings, so a card and a supplementary item are
                            // checked alike.
                            if ((NovyUzel.Tag as NODEDATA).TypDatUzlu == AspeSdilene.Enums.TYP_UZLU.KARTA_ZPRACOVATELSKEHO_PROTOKOLU || (NovyUzel.Tag as NODEDATA).TypDatUzlu == AspeSdilene.Enums.TYP_UZLU.KARTA_ZPRACOVATELSKEHO_PROTOKOLU_DOD)
                            {
                                DataRow[] rowZjPro = dtCacheZjistovaciProtokoly.Select("kod =" + kodZPProAkualizaci.ToString());
                                kodFaktury = GlobalObj.VratJakoIntIDBnull(rowZjPro[0]["k_faktura"]);
                                kodZPSdruzeni = GlobalObj.VratJakoIntIDBnull(rowZjPro[0]["k_ZP_sdruzeni"]);
                                vystaveniZPprac = dtCacheZjistovaciProtokoly.Select("kod =" + kodZPProAkualizaci)[0]["vystaveni"];
                                datUzaver = _hlavni._Dat_uzaverky;
                                uzavCerpani = _hlavni._Uzavirat_cerpani;
                            }
                            if ((NovyUzel.Tag as NODEDATA).TypDatUzlu == AspeSdilene.Enums.TYP_UZLU.POLOZKA_ZPRACOVATELSKEHO_PROTOKOLU_DOD)
                            {
                                DataRow[] rowZjPro = dtCacheZjistovaciProtokoly.Select("kod =" + kodZPProAkualizaci.ToString());
                                kodFaktury = GlobalObj.VratJakoIntIDBnull(rowZjPro[0]["k_faktura"]);
                                vystaveniZPprac = dtCacheZjistovaciProtokoly.Select("kod =" + kodZPProAkualizaci)[0]["vystaveni"];
                                kodZPSdruzeni = GlobalObj.VratJakoIntIDBnull(rowZjPro[0]["k_ZP_sdruzeni"]);
                                datUzaver = _hlavni._Dat_uzaverky;
                                uzavCerpani = _hlavni._Uzavirat_cerpani;
                            }

                            if (dsStavZP.Tables[0].Rows.Count != 0)
                            {
                                if (dsStavZP.Tables[0].Rows[0]["teldarel_schvaleno"] == DBNull.Value)
                                {
                                    if (dsStavZP.Tables[0].Rows[0]["datum_neschvaleno"] == DBNull.Value)
                                        Stav = 0;
                                    else
                                        Stav = 3;
                                }
                                else if ((Boolean)dsStavZP.Tables[0].Rows[0]["teldarel_schvaleno"] == true)
                                    Stav = 2;
                                else
                                    Stav = 1;
                            }

                            // Deletion is enabled first and then narrowed by the link, period and
                            // state checks.
                            SdileneObjekty.AppToolBar.EnableToolBarButton(ToolBarButton.DeleteChild, true);
                            if (kodFaktury > 0 || kodZPSdruzeni > 0)
                            {
                                SdileneObjekty.AppToolBar.EnableToolBarButton(ToolBarButton.DeleteChild, false);
                            }
                            else
                            {
                                // The closed-period lock applies only when both values are real
                                // DateTime objects. A DBNull or unset date fails the is check and
                                // leaves the protocol unlocked. The closing date must be strictly
                                // after the issue day.
                                if (uzavCerpani && (datUzaver is DateTime && vystaveniZPprac is DateTime && Convert.ToDateTime(datUzaver).Date > Convert.ToDateTime(vystaveniZPprac).Date))
                                {
                                    SdileneObjekty.AppToolBar.EnableToolBarButton(ToolBarButton.DeleteChild, false);
                                    SdileneObjekty.AppToolBar.EnableToolBarButton(ToolBarButton.FindADocument, false);
                                }
                                else
                                    if (ucPolozkaZP != null)
                                    {
                                        switch (Stav)
                                        {
                                            case 1://neschvaleno
                                                // For an unapproved protocol, an item that does not
                                                // belong to the protocol (patri_ZP false) gets only
                                                // a read-only quantity. An item that belongs to it
                                                // has its whole panel disabled.
                                                if (!Convert.ToBoolean(dtCachePolozkyRozpoctu.Select("kod=" + ((treeView1.SelectedNode.Tag as NODEDATA).kod + " and k_zjist_protokol=" +
                             kodZPProAkualizaci.ToString()))[0]["patri_ZP"]))
                                                    ucPolozkaZP.udaje_PolozkaZP_Udaje1.nastavReadOnlyMnozstviNaPolozce(true);
                                                else
                                                    ucPolozkaZP.udaje_PolozkaZP_Udaje1.nastavEnabledZP(false);
                                                SdileneObjekty.AppToolBar.EnableToolBarButton(ToolBarButton.DeleteChild, false);
                                                break;
                                            case 2://schválené
                                                // For an approved protocol without the
                                                // REAL_SCHVAL_ZP_del role, deletion is off and
                                                // non-belonging items get a read-only quantity. With
                                                // the role, the item panel is enabled.
                                                if (!(AspeClient.Tools.SdileneObjekty.ModulASPESpravce as ISecurity).RoleAktualnihoUzivateleObsahuje("REAL_SCHVAL_ZP_del", AspeClient.Tools.SdileneObjekty.GetAppConfigSettings("rezim")))
                                                {
                                                    SdileneObjekty.AppToolBar.EnableToolBarButton(ToolBarButton.DeleteChild, false);
                                                    if (!Convert.ToBoolean(dtCachePolozkyRozpoctu.Select("kod=" + ((treeView1.SelectedNode.Tag as NODEDATA).kod + " and k_zjist_protokol=" +
                                                    kodZPProAkualizaci.ToString()))[0]["patri_ZP"]))
                                                        ucPolozkaZP.udaje_PolozkaZP_Udaje1.nastavReadOnlyMnozstviNaPolozce(true);
                                                }
                                                else
                                                {
                                                    ucPolozkaZP.udaje_PolozkaZP_Udaje1.nastavEnabledZP(true);
                                                }
                                                break;

                                            case 0://neurčen                                            
                                            case 3://nesschválené   
                                                // States 0 and 3 follow the same pattern with the
                                                // REAL_NESCHV_ZP_del role.
                                                if (!(AspeClient.Tools.SdileneObjekty.ModulASPESpravce as ISecurity).RoleAktualnihoUzivateleObsahuje("REAL_NESCHV_ZP_del", AspeClient.Tools.SdileneObjekty.GetAppConfigSettings("rezim")))
                                                {
                                                    SdileneObjekty.AppToolBar.EnableToolBarButton(ToolBarButton.DeleteChild, false);
                                                    if (!Convert.ToBoolean(dtCachePolozkyRozpoctu.Select("kod=" + ((treeView1.SelectedNode.Tag as NODEDATA).kod + " and k_zjist_protokol=" +
                                                     kodZPProAkualizaci.ToString()))[0]["patri_ZP"]))
                                                        ucPolozkaZP.udaje_PolozkaZP_Udaje1.nastavReadOnlyMnozstviNaPolozce(true);
                                                }
                                                else
                                                {
                                                    ucPolozkaZP.udaje_PolozkaZP_Udaje1.nastavEnabledZP(true);

                                                }
                                                break;
                                        }
                                    }
                            }
                        }
                    }

                    #region Kontrola

                    // For any node that is not a protocol item, an existing item panel with a note
                    // has its data section hidden and shown again.
                    if (DataNovyUzel.TypDatUzlu != AspeSdilene.Enums.TYP_UZLU.POLOZKA_ZPRACOVATELSKEHO_PROTOKOLU && DataNovyUzel.TypDatUzlu != AspeSdilene.Enums.TYP_UZLU.POLOZKA_ZPRACOVATELSKEHO_PROTOKOLU_DOD)
                    {
                        if (ucPolozkaZP != null)
                        {
                            if (ucPolozkaZP.Poznamka != null)
                            {
                                ucPolozkaZP.udaje_PolozkaZP_Udaje1.Visible = false;
                                ucPolozkaZP.udaje_PolozkaZP_Udaje1.Visible = true;
                            }
                        }
                    }

                    // On both tabs, an item that does not belong to its parent protocol, found by
                    // its tree key and vratKodNadrizenehoZP, ends with a read-only quantity. This
                    // holds even if the checks above enabled it.
                    if ((DataNovyUzel.TypDatUzlu == AspeSdilene.Enums.TYP_UZLU.POLOZKA_ZPRACOVATELSKEHO_PROTOKOLU || DataNovyUzel.TypDatUzlu == AspeSdilene.Enums.TYP_UZLU.POLOZKA_ZPRACOVATELSKEHO_PROTOKOLU_DOD) &&
      !Convert.ToBoolean(dtCachePolozkyRozpoctu.Select("k_strom=" + ((treeView1.SelectedNode.Tag as NODEDATA).KodRStrom) + " and k_zjist_protokol="
      + vratKodNadrizenehoZP(NovyUzel))[0]["patri_ZP"]))
                    {
                        if (ucPolozkaZP != null)
                            ucPolozkaZP.udaje_PolozkaZP_Udaje1.nastavReadOnlyMnozstviNaPolozce(true);

                    }

                    // The menu buttons are set after all toolbar changes in this handler.
                    _hlavni.NastavMenuButtony();

                    // Focus goes to the protocol panel's data section whenever that panel exists,
                    // even if another panel is currently docked.
                    if (ucZjistovaciProkol != null)
                        ucZjistovaciProkol.udaje_ZjistovaciProtokol_Udaje1.NastavFokus();
                    if (_hlavni.xGrid1 != null)
                        NastavXGrid();


                    #endregion
                }
            }
        }

        #endregion
    }
}
