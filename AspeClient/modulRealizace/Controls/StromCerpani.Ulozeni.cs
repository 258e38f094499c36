/*
 * Saves whatever is pending in the detail panel that belongs to the selected tree node, then
 * brings the tree, the cache tables and the synchro list grid back in line with the stored data.
 * The node's NODEDATA type picks the panel: the variant (ucVar), a measurement protocol
 * (ucZjistovaciProkol), a protocol item or change item (ucPolozkaZP), a stage (ucOb) or a building
 * part (ucSD). Each branch follows the same order: check the panel's dirty flag, check write
 * rights and, in TELDAREL mode, the approval role, call the panel's save, and only after a Yes
 * result clear the flags and reload the affected nodes or cache rows. The method shares state with
 * the rest of the partial class: staryParent, BylaZmenaZobrazeniPR, BylCancel, the dtCache tables
 * and the panel references, some of which are set to null here. The synchro grid and the fallback
 * selection are handled after the switch, so the branches that return early skip both steps.
 */
using System;
using System.Data;
using System.Windows.Forms;
using ToolBarButton = AspeClient.Tools.ToolBarButton;

using System.Drawing;
using System.Text;
using AspeClient.modulAspe.Komponenty;
using AspeSdilene.Enums;
using AspeServer.Interface;
using AspeClient.Tools;
using static AspeClient.Tools.SdileneObjekty;
using AspeClient.modulAspe;
using AspeShared;
using AspeClient.Rozpocet;
using AspeClient.modulRealizace.Controls.PolozkaZP;
using AspeClient.modulRealizace.Controls.SynchroSeznam_proStromCerpani;
using AspeClient.modulRealizace.Controls.ZjistovaciProtokoly;
using AspeClient.Rozpocet.ucUdaje;


using System.Linq;

namespace AspeClient.modulRealizace.Controls
{
    public partial class StromCerpani : AspeBaseControl, IntefaceProAktualizaciPoSkonceniSkrolu
    {
        /// <summary>
        /// Ulozi aktualni udaje.
        /// Hleda podle typu nodedata v tagu uzlu nefiltrovaneho stromu
        /// </summary>
        /// <param name="boolDotaz">
        ///     Urcuje, zda se smi pouzit pri ulozeni
        ///     dotazovaci dialog.
        ///     true = Smi se zeptat
        ///     false = Nesmi se zeptat
        /// </param>
        /// <param name="priOdpovediNeCancelZahoditZmeny">
        ///     Urcuje, zda po zvoleni moznosti Cancel,
        ///     ve funkci smi dojit ke zruseni vsech zmen
        ///     textboxu.
        /// </param>
        /// 
        public void SaveAktual(bool boolDotaz, bool priOdpovediNeCancelZahoditZmeny)
        {
            // staryParent is cleared at the start, so after this call it holds a value only if the
            // fictitious protocol branch below set it during this same save.
            staryParent = null;
            // Without write rights nothing is saved, and only the variant's dirty flag is cleared.
            // The dirty flags of the other panels are left as they were.
            if (GlobalObj.PravoZapisu)
            {
            }
            else
            {
                _hlavni.ucVar._boolJeZmena = false;
                return;
            }
            // The save always works on the currently selected node. With no selection there is
            // nothing to save, and the final selection fallback is skipped as well.
            System.Windows.Forms.TreeNode uz = treeView1.SelectedNode;

            if (uz == null) return;

            // The Tag is cast straight to NODEDATA, so every node in this tree must carry one. Its
            // TypDatUzlu picks the switch branch below.
            NODEDATA nd = (NODEDATA)uz.Tag;
            // The protocol code is computed from the node before any branch runs. The ZMENAZP
            // branch needs it to find the cache row of the item inside that protocol (kod plus
            // k_zjist_protokol).
            int kodZJ = ZjistiKodZjistovakuZUzlu(uz);

            AspeSdilene.Enums.TYP_UZLU typZmenenehoUzlu = nd.TypDatUzlu;

            /********  vlozeni dat do seznamu pro seznamovac grid     *********/

            if (ucSynchroSeznam != null && ((TabControl)_hlavni.TabControlHlavni).SelectedTab == (TabPage)_hlavni.tabPageSynchroSeznamGrid)
            {
                // ZeSejvu is raised only for the duration of konciNaSave and is reset right after
                // it, so the synchro list sees the flag only during this call.
                ucSynchroSeznam.ZeSejvu = true;
                ucSynchroSeznam.konciNaSave();
                ucSynchroSeznam.ZeSejvu = false;

            }
            // When the Udaje tab is in front instead of the synchro grid, the synchro list is not
            // committed; its cache is cleared with smazCache.
            if (ucSynchroSeznam != null && ((TabControl)_hlavni.TabControlHlavni).SelectedTab == (TabPage)_hlavni.tabPageVpravo_Udaje)
            {
                ucSynchroSeznam.smazCache();
            }
            /********  konec vlozeni dat do seznamu pro seznamovac grid    *********/

            switch (typZmenenehoUzlu)
            {
                // Variant node: the VELNEVIO sub-panel is handled first, then the variant data
                // itself.
                case TYP_UZLU.VARIANTA:

                    if (_hlavni.ucVar != null)
                    {
                        // The VELNEVIO sub-panel is saved whenever it is the active one,
                        // independently of the variant's dirty flags checked below.
                        if (_hlavni.ucVar.ucVELNEVIOControl != null && _hlavni.ucVar.StojimNaVELNEVIO)
                            _hlavni.ucVar.ucVELNEVIOControl.Uloz(boolDotaz);

                        // With boolDotaz true and neither variant flag set, nothing is saved. With
                        // boolDotaz false the save path runs even when no change is flagged. Both
                        // sides of & are evaluated.
                        if ((!_hlavni.ucVar._boolJeZmena && !_hlavni.ucVar._boolJeZmenaVar) & (boolDotaz))
                        {
                            // Nic se jiz ukladat nebude
                        }
                        else
                        {
                            if (!GlobalObj.PravoZapisu)
                            {
                                MessageBox.Show(GlobalObj.PravoHlaska, StringResource.GetString("strASPE"),
                                    MessageBoxButtons.OK, MessageBoxIcon.Error);
                                return;
                            }

                            var puvTypSetrideni = _var.VratVlastnost("typ_setrideni_cerpani");


                            // Only a Yes result counts as saved. Any other result goes to the else
                            // branch, where changes are dropped only if the caller allowed it.
                            if (DialogResult.Yes == _hlavni.ucVar.SaveUdaje(boolDotaz)) // Zde dochazi k ulozeni i vlozeni zaznamu o machine
                            {
                                // Both variant dirty flags are cleared. The node is then
                                // relabelled from the saved variant and re-sorted among its
                                // siblings by OsetriSortUzlu.
                                _hlavni.ucVar.AktivujJeZmena(false);
                                _hlavni.ucVar.AktivujJeZmenaVar(false);
                                uz.Text = _hlavni.ucVar._var.VratPopisDoStromu();
                                OsetriSortUzlu(uz);


                                var noveTypSetrideni = _var.VratVlastnost("typ_setrideni_cerpani");

                                // The two property values are compared as booleans. If the sort
                                // setting flipped, the whole tree is collapsed and only the root
                                // is expanded again.
                                if (Convert.ToBoolean(puvTypSetrideni) != Convert.ToBoolean(noveTypSetrideni))
                                {
                                    treeView1.CollapseAll();
                                    treeView1.Nodes[0].Expand();
                                }

                                // These five variant properties are read back after the save and
                                // passed to NastavUdajeVar, so the control works with the stored
                                // values of storno distinction, closing date and overdraw
                                // permissions.
                                System.Data.DataSet ds = _hlavni.ucVar._var.VratVlastnosti(new string[] { "rozlisovat_stornoZP", "dat_uzaverky", "uzavirat_cerpani", "povolit_precerpani_fakt", "povolit_precerpani_prov" });
                                NastavUdajeVar(ds);

                            }
                            else
                            {
                                // Not saved: the variant flags are cleared only when a question
                                // was allowed and the caller permits discarding. Otherwise they
                                // stay set and the change remains pending.
                                if (boolDotaz & priOdpovediNeCancelZahoditZmeny)
                                {
                                    if (_hlavni.ucVar != null)
                                    {
                                        _hlavni.ucVar.AktivujJeZmena(false);
                                        _hlavni.ucVar.AktivujJeZmenaVar(false);
                                    }
                                }
                            }

                            // A change of the valorization type rebuilds the entire tree.
                            // bylProvedenImport is set before NactiStrom, the root is selected,
                            // and the flag is reset last.
                            if (_hlavni.ucVar._boolJeZmenaTypuValorizace)
                            {
                                bylProvedenImport = true;
                                NactiStrom();
                                treeView1.SelectedNode = treeView1.Nodes[0];
                                _hlavni.ucVar.AktivujJeZmenatypuValorizaci(false);
                            }

                        }
                    }
                    // Whatever the save result, the variant panel is docked back into the right
                    // Udaje tab and shows the record _hlavni.kodVarianty. Its _uzelZak is then
                    // cleared.
                    NadokujZvolenyControlDoPravehoTabuUdaje(_hlavni.ucVar);
                    _hlavni.ucVar.ZobrazVetu(_hlavni.kodVarianty);

                    _hlavni.ucVar._uzelZak = null;

                    break;

                // Real and fictitious protocols share one branch. The difference is handled
                // through the panel's _boolJeFiktivni flag.
                case TYP_UZLU.PR:
                case TYP_UZLU.PR_FIKTIVNI:

                    if (ucZjistovaciProkol != null)
                    {
                        bool puvodn = ucZjistovaciProkol._boolJeFiktivni;

                        if (!ucZjistovaciProkol._boolJeZmena & (boolDotaz))
                        {
                            // Nic se jiz ukladat nebude
                        }
                        else
                        {
                            if (!GlobalObj.PravoZapisu)
                            {
                                System.Windows.Forms.MessageBox.Show(GlobalObj.PravoHlaska, StringResource.GetString("strASPE"), System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Error);
                                return;
                            }


                            // The result is kept in a variable because the not-saved path later
                            // tells No apart from any other answer.
                            DialogResult vysledek_ulozeni;

                            //zkontroluju jestli mohu ukladat a jestli nema jak byla ZP povolena merim podle promene TELDAREL_rozlišovat  v rezimu obsahuji parametry rozliseni 
                            // pokud rozlisovat je nastaveno na true nemohou povolenou ZP jeste upravovat a ukladat

                            if (ModulASPESpravce.TELDAREL)
                            {
                                // Rows.Find needs a primary key on dtCacheZjistovaciProtokoly. The
                                // check applies only when the cached protocol row exists and
                                // teldarel_schvaleno is non-null and true.
                                if (dtCacheZjistovaciProtokoly.Rows.Find(nd.kod) != null && dtCacheZjistovaciProtokoly.Rows.Find(nd.kod)["teldarel_schvaleno"] != DBNull.Value && (bool)dtCacheZjistovaciProtokoly.Rows.Find(nd.kod)["teldarel_schvaleno"])
                                {


                                    //Role pridelene aktualne prihlasenemu uzivateli 
                                    ISecurity security = ModulASPESpravce as ISecurity;

                                    //v instalaci může být uživatel, u kterého není ISecurity implementováno, proto je zde kontrola, zda je !=null
                                    if (security != null && !security.RoleAktualnihoUzivateleObsahuje("REAL_SCHVAL_ZP_edit", System.Configuration.ConfigurationSettings.AppSettings["rezim"]))
                                    {

                                        // Refusal leaves the switch with break, not return. The
                                        // dirty and refresh flags are cleared, so the edit counts
                                        // as handled, and the synchro refresh and selection
                                        // fallback after the switch still run.
                                        MessageBox.Show(StringResource.GetString("strNoPremissionSaveZP"),
                                            StringResource.GetString("strError"),
                                            MessageBoxButtons.OK, MessageBoxIcon.Error);


                                        ucZjistovaciProkol._boolJeZmena = false;
                                        ucZjistovaciProkol._RefreshPolozkyPoSave = false;
                                        break;
                                    }

                                }

                            }

                            // The panel decides whether to ask the user (boolDotaz) and returns
                            // Yes when the data were stored.
                            vysledek_ulozeni = ucZjistovaciProkol.SaveUdaje(boolDotaz);

                            if (DialogResult.Yes == vysledek_ulozeni)
                            {
                                // _ZmenaZP on the main form records that protocol data changed in
                                // this session.
                                _hlavni._ZmenaZP = true;

                                if (ucZjistovaciProkol != null)
                                {

                                    // KodVety is read after the save. For a protocol that was
                                    // fictitious, this is the key under which it was just stored,
                                    // and it is used to add and load the cache row.
                                    int kodNactehoZJPR = ucZjistovaciProkol._zjiPr.KodVety;
                                    ucZjistovaciProkol.AktivujJeZmena(false);

                                    // The panel's request to refresh the items after the save is
                                    // copied here. The fictitious branch below forces it to true.
                                    BylaZmenaZobrazeniPR = ucZjistovaciProkol._RefreshPolozkyPoSave;

                                    // A fictitious protocol that was just stored becomes a real
                                    // one: it is added to the cache under its new code, its detail
                                    // is loaded, and the subtree is marked for reload.
                                    if (puvodn)
                                    {
                                        PridejProtokolDoCache(kodNactehoZJPR);
                                        BylaZmenaZobrazeniPR = true;
                                        NactiDetail(kodNactehoZJPR, TYP_UZLU.PR, dtCacheZjistovaciProtokoly.Rows.Find(kodNactehoZJPR));

                                        // The parent of the protocol node is remembered in
                                        // staryParent. If the selected node has no parent, the
                                        // panel's _uzelZP is tried next, and then the node looked
                                        // up by the panel's current protocol code.
                                        TreeNode nd1 = staryParent = uz.Parent;


                                        //pro pripad ze staryParent je null
                                        if (nd1 == null)

                                        {
                                            nd1 = ucZjistovaciProkol._uzelZP.Parent;

                                            if (nd1 == null)
                                            {
                                                uz = NAjdi_UzelPodleKOdu(ucZjistovaciProkol._iAktualKodZjistovacihoProtokolu, TYP_UZLU.PR);
                                                nd1 = uz.Parent;
                                            }
                                        }


                                        // Repeats passes over a ToList snapshot of the parent's
                                        // children, so removing nodes during the loop is allowed.
                                        // Every ETAPA child is moved under the protocol node. For
                                        // example, with children [PR, ETAPA A, ETAPA B], the first
                                        // pass moves A and B, and the second pass finds only PR
                                        // and breaks.
                                        NODEDATA ndat = null;
                                        while (true)
                                        {
                                            bool volejZnovu = true;
                                            foreach (System.Windows.Forms.TreeNode ptNode in nd1.Nodes.Cast<System.Windows.Forms.TreeNode>().ToList())
                                            {
                                                ndat = (NODEDATA)ptNode.Tag;
                                                if (ndat.TypDatUzlu == TYP_UZLU.ETAPA)
                                                {

                                                    nd1.Nodes.Remove(ptNode);
                                                    uz.Nodes.Add(ptNode);
                                                    volejZnovu = false;
                                                }

                                            }

                                            if (volejZnovu)
                                                break;
                                        }



                                        // Once the protocol is real, the import-data toolbar
                                        // button is enabled.
                                        AppToolBar.EnableToolBarButton(ToolBarButton.Treenode_imort_Data, true);
                                    }
                                    else
                                    {

                                        // For a protocol that was already real, resetting
                                        // nactenoDetailne makes NactiDetail reload the row instead
                                        // of using the cached detail.
                                        DataRow drNormalPR = dtCacheZjistovaciProtokoly.Rows.Find(kodNactehoZJPR);
                                        drNormalPR["nactenoDetailne"] = false;
                                        NactiDetail(kodNactehoZJPR, TYP_UZLU.PR, drNormalPR);
                                    }


                                    // In TELDAREL mode a protocol with no approval, or with approval
                                    // false, is shown in red with a tooltip after every successful
                                    // save.
                                    if (ModulASPESpravce.TELDAREL)
                                        if (dtCacheZjistovaciProtokoly.Rows.Find(((NODEDATA)ucZjistovaciProkol._uzelZP.Tag).kod)["teldarel_schvaleno"] == DBNull.Value || (bool)dtCacheZjistovaciProtokoly.Rows.Find(((NODEDATA)ucZjistovaciProkol._uzelZP.Tag).kod)["teldarel_schvaleno"] == false)
                                        {

                                            ucZjistovaciProkol._uzelZP.ForeColor = Color.Red;
                                            ucZjistovaciProkol._uzelZP.ToolTipText = StringResource.VratString("strSPPneschvalenoZP");
                                        }



                                    //pokud provedu zmenu v zobrazeni ZP v zjisovacim protokolu po ulozeni DB uz jsou jina data, tak znovu nactu podstrom
                                    if (BylaZmenaZobrazeniPR)
                                    {
                                        // Clearing boolNacteno on the selected node's data and
                                        // calling MyExpand on the protocol node reloads its
                                        // subtree, so the tree shows the items as stored.
                                        ucZjistovaciProkol._RefreshPolozkyPoSave = false;
                                        nd.boolNacteno = false;
                                        MyExpand(ucZjistovaciProkol._uzelZP);
                                    }
                                }


                                // After a successful save, all three flags are reset, whichever of
                                // the paths above ran.
                                BylaZmenaZobrazeniPR = false;
                                ucZjistovaciProkol._boolJeZmena = false;
                                ucZjistovaciProkol._RefreshPolozkyPoSave = false;

                            }
                            else
                            {

                                // Not saved: no subtree refresh is pending from this attempt.
                                BylaZmenaZobrazeniPR = false;

                                if (boolDotaz & priOdpovediNeCancelZahoditZmeny)
                                {
                                    // An explicit No on a fictitious protocol during an update
                                    // removes the unsaved node. The parent is selected first, the
                                    // panel reference is set to null, then the node is removed and
                                    // the parent expanded.
                                    if (vysledek_ulozeni == DialogResult.No)
                                    {
                                        if (ucZjistovaciProkol._boolJeFiktivni && probihaAktualizace)
                                        {
                                            if (ucZjistovaciProkol != null)
                                                ucZjistovaciProkol.AktivujJeZmena(false);

                                            System.Windows.Forms.TreeNode parent = uz.Parent;
                                            treeView1.SelectedNode = parent;
                                            ucZjistovaciProkol = null;
                                            uz.Remove();
                                            MyExpand(parent);
                                        }
                                        else
                                        {
                                            // A No in any other case clears the flags. If the
                                            // protocol is still fictitious, its node is removed in
                                            // the same way, after the fictitious flag is cleared.
                                            ucZjistovaciProkol._boolJeZmena = false;
                                            ucZjistovaciProkol._RefreshPolozkyPoSave = false;


                                            if (ucZjistovaciProkol != null)
                                            {
                                                if (ucZjistovaciProkol._boolJeFiktivni)
                                                {
                                                    ucZjistovaciProkol.AktivujJeZmena(false);
                                                    ucZjistovaciProkol._boolJeFiktivni = false;

                                                    System.Windows.Forms.TreeNode parent = uz.Parent;
                                                    treeView1.SelectedNode = parent;
                                                    ucZjistovaciProkol = null;
                                                    uz.Remove();
                                                    MyExpand(parent);
                                                }
                                            }
                                        }
                                    }
                                    else
                                    {
                                        // Cancel marks BylCancel. A fictitious protocol during an
                                        // update keeps its dirty flag, so the unsaved protocol
                                        // stays pending. The return skips the synchro refresh and
                                        // the selection fallback after the switch.
                                        BylCancel = true;
                                        if (!ucZjistovaciProkol._boolJeFiktivni || !probihaAktualizace)
                                            ucZjistovaciProkol._boolJeZmena = false;

                                        ucZjistovaciProkol._RefreshPolozkyPoSave = false;


                                        return;

                                    }
                                }
                                else
                                {
                                    // When the caller did not allow discarding, a save that did
                                    // not return Yes still clears the dirty flag and reloads the
                                    // protocol's detail from the cache. A pending item refresh
                                    // first collapses the protocol node and refreshes the synchro
                                    // data.
                                    if (ucZjistovaciProkol != null && ucZjistovaciProkol._zjiPr != null)
                                    {
                                        int kodNactehoZJPR = ucZjistovaciProkol._zjiPr.KodVety;
                                        ucZjistovaciProkol.AktivujJeZmena(false);

                                        if (this.ucZjistovaciProkol._RefreshPolozkyPoSave)
                                        {
                                            ucZjistovaciProkol._uzelZP.Collapse();
                                            NastavSynchroData();
                                            ucZjistovaciProkol._RefreshPolozkyPoSave = false;
                                        }

                                        NactiDetail(kodNactehoZJPR, TYP_UZLU.PR, dtCacheZjistovaciProtokoly.Rows.Find(kodNactehoZJPR));
                                    }

                                    ucZjistovaciProkol._boolJeZmena = false;
                                    ucZjistovaciProkol._RefreshPolozkyPoSave = false;
                                }
                            }
                        }
                    }
                    break;

                // Protocol item node, edited in ucPolozkaZP.
                case TYP_UZLU.POLZP:

                    if (ucPolozkaZP != null)
                    {
                        if (!ucPolozkaZP._boolJeZmena & (boolDotaz))
                        {
                            // Nic se jiz ukladat nebude
                        }
                        else
                        {
                            if (!GlobalObj.PravoZapisu)
                            {
                                MessageBox.Show(GlobalObj.PravoHlaska, StringResource.GetString("strASPE"), MessageBoxButtons.OK, MessageBoxIcon.Error);
                                return;
                            }

                            if (ModulASPESpravce.TELDAREL)
                            {
                                // The cache rows are selected by kod_polozkyZP. The approval of
                                // the protocol in the first matching row decides whether the role
                                // check applies.
                                DataRow[] dr = dtCachePolozkyRozpoctu.Select(string.Format("kod_polozkyZP = {0}", (int)nd.kod));
                                if (dr.Length > 0 && dtCacheZjistovaciProtokoly.Rows.Find(dr[0]["k_zjist_protokol"])["teldarel_schvaleno"] != DBNull.Value && (bool)dtCacheZjistovaciProtokoly.Rows.Find(dr[0]["k_zjist_protokol"])["teldarel_schvaleno"])
                                {
                                    //Role pridelene aktualne prihlasenemu uzivateli 
                                    ISecurity security = ModulASPESpravce as ISecurity;

                                    //v instalaci může být uživatel, u kterého není ISecurity implementováno, proto je zde kontrola, zda je !=null
                                    if (security != null && !security.RoleAktualnihoUzivateleObsahuje("REAL_SCHVAL_ZP_edit", System.Configuration.ConfigurationSettings.AppSettings["rezim"]))
                                    {
                                        // Unlike the protocol branch, this refusal returns. The
                                        // synchro refresh and the selection fallback after the
                                        // switch are skipped.
                                        MessageBox.Show(StringResource.GetString("strNoPremissionSaveZP"), StringResource.GetString("strError"), MessageBoxButtons.OK, MessageBoxIcon.Error);
                                        ucPolozkaZP._boolJeZmena = false;
                                        return;
                                    }
                                }

                            }


                            if (DialogResult.Yes == ucPolozkaZP.SaveUdaje(boolDotaz))
                            {
                                _hlavni._ZmenaZP = true;

                                // The quantity and the completed amount are both read from the
                                // saved dataset and compared with zero. Only when both are zero
                                // does the item take the PrevedPZPnaPR path, and the
                                // delete-component button is disabled.
                                if (GlobalObj.VratJakoDecimalIDBnull(ucPolozkaZP._dsUdaje_Save.Tables[0].Rows[0]["mnozstvi"]) == 0.0M && GlobalObj.VratJakoDecimalIDBnull(ucPolozkaZP._dsUdaje_Save.Tables[0].Rows[0]["provedeno"]) == 0.0M)
                                {
                                    //pokud neexistuji mnozstvi a plneni v okne sleduji zmeny, tak se pvodni
                                    //plozaZP stava plozkouZP v zjistovacim protokolu

                                    ucPolozkaZP._boolJeFiktivni = true;
                                    PrevedPZPnaPR(uz);
                                    AppToolBar.EnableToolBarButton(ToolBarButton.Toolbar_Odstran_Komponentu, false);
                                }
                                else
                                {
                                    if (ucPolozkaZP != null)
                                    {
                                        ucPolozkaZP.AktivujJeZmena(false);
                                    }
                                    int kodZJPR = ucPolozkaZP._kodPolozkyRozpoctu;



                                    DataRow[] drN = dtCachePolozkyRozpoctu.Select(string.Format("kod = {0}", kodZJPR));
                                    foreach (DataRow rr in drN)
                                    {
                                        rr["nactenoDetailne"] = false;
                                        NactiDetail((int)rr["kod"], TYP_UZLU.POLZP, rr);
                                    }

                                    AppToolBar.EnableToolBarButton(ToolBarButton.Toolbar_Odstran_Komponentu, true);

                                }

                                // The cache row of the item shown in the panel. Index [0] assumes
                                // the row exists in dtCachePolozkyRozpoctu.
                                DataRow drPolzp = dtCachePolozkyRozpoctu.Select("kod=" + ucPolozkaZP._drPolozka["kod"])[0];
                                drPolzp["nactenoDetailne"] = false;


                                // typ_skupina_nadr 0 triggers a refresh of the parent item's node
                                // through RefresProNadrizenuPolozku before the general
                                // RefreshAktual.
                                if ((int)drPolzp["typ_skupina_nadr"] == 0)
                                {
                                    RefresProNadrizenuPolozku(uz);
                                }

                                RefreshAktual();



                                // The synchro grid is refreshed here only when its tab is the
                                // selected one.
                                if (ucSynchroSeznam != null && ((TabControl)_hlavni.TabControlHlavni).SelectedTab == (TabPage)_hlavni.tabPageSynchroSeznamGrid)
                                {
                                    NastavSynchroData();
                                }
                            }
                            else
                            {
                                // Not saved: the item's dirty flag is cleared only when asking and
                                // discarding were both allowed.
                                if (boolDotaz & priOdpovediNeCancelZahoditZmeny)
                                {
                                    if (ucPolozkaZP != null)
                                    {
                                        ucPolozkaZP.AktivujJeZmena(false);
                                    }
                                }
                            }
                        }
                    }

                    //po kazdem ulozeni kontrola na podbarveni radku gridu na brown
                    if (ucPolozkaZP != null)
                    {
                        // The row colour check runs after every attempt, saved or not, and only
                        // when both the item's quantity and the panel's loaded quantity are
                        // non-null.
                        if (!(ucPolozkaZP._drPolozka["mnozstvi"] == DBNull.Value) && !(ucPolozkaZP._dsUdaje.Tables["z_polozky"].Rows[0]["mnozstvi"] == DBNull.Value))
                        {
                            // Marks the item when the remaining invoiced quantity has the opposite
                            // sign of the item's quantity. For example, quantity 10 with remaining
                            // -2 is marked, quantity -5 with remaining 1 is marked, and quantity
                            // 10 with remaining 0 is not.
                            if ((((decimal)ucPolozkaZP._drPolozka["mnozstvi"] >= 0) &&
                                ((decimal)ucPolozkaZP.udaje_PolozkaZP_Udaje1.c1TextBoxFakturovanoMnozstviZbyva.Value) < 0)
                                || ((decimal)ucPolozkaZP._drPolozka["mnozstvi"] < 0) && ((decimal)ucPolozkaZP.udaje_PolozkaZP_Udaje1.c1TextBoxFakturovanoMnozstviZbyva.Value > 0)
                            )
                            {
                                // ZabarviStejnePolZP gets the node's item code, the mark flag and
                                // the protocol code from the panel's first data row.
                                if (uz.Tag != null) ZabarviStejnePolZP((uz.Tag as NODEDATA).kod, true, (int)ucPolozkaZP._dsUdaje.Tables[0].Rows[0]["k_zjist_protokol"]);
                            }
                            else
                            {
                                if (uz.Tag != null) ZabarviStejnePolZP((uz.Tag as NODEDATA).kod, false, (int)ucPolozkaZP._dsUdaje.Tables[0].Rows[0]["k_zjist_protokol"]);
                            }

                        }
                    }
                    break;

                // Change item node. It is also edited in ucPolozkaZP but is looked up within its
                // protocol.
                case TYP_UZLU.ZMENAZP:

                    if (ucPolozkaZP != null)
                    {
                        if (!ucPolozkaZP._boolJeZmena & (boolDotaz))
                        {
                            // Nic se jiz ukladat nebude
                        }
                        else
                        {
                            if (!GlobalObj.PravoZapisu)
                            {
                                MessageBox.Show(GlobalObj.PravoHlaska, StringResource.GetString("strASPE"), MessageBoxButtons.OK, MessageBoxIcon.Error);
                                return;
                            }

                            if (ModulASPESpravce.TELDAREL)
                            {
                                if (ucZjistovaciProkol != null)
                                {
                                    // The approval check here is limited to the item's row in the
                                    // protocol that ucZjistovaciProkol currently holds. Without
                                    // that panel, no role check is done.
                                    DataRow[] dr = dtCachePolozkyRozpoctu.Select(string.Format("kod = {0} and k_zjist_protokol = {1}", (int)nd.kod, ucZjistovaciProkol._dsUdaje.Tables["z_zjist_prot"].Rows[0]["kod"]));
                                    if (dr.Length > 0 && dtCacheZjistovaciProtokoly.Rows.Find(dr[0]["k_zjist_protokol"])["teldarel_schvaleno"] != DBNull.Value && (bool)dtCacheZjistovaciProtokoly.Rows.Find(dr[0]["k_zjist_protokol"])["teldarel_schvaleno"])
                                    {
                                        //Role pridelene aktualne prihlasenemu uzivateli 
                                        ISecurity security = ModulASPESpravce as ISecurity;

                                        //v instalaci může být uživatel, u kterého není ISecurity implementováno, proto je zde kontrola, zda je !=null
                                        if (security != null && !security.RoleAktualnihoUzivateleObsahuje("REAL_SCHVAL_ZP_edit", System.Configuration.ConfigurationSettings.AppSettings["rezim"]))
                                        {
                                            MessageBox.Show(StringResource.GetString("strNoPremissionSaveZP"), StringResource.GetString("strError"), MessageBoxButtons.OK, MessageBoxIcon.Error);
                                            ucPolozkaZP._boolJeZmena = false;
                                            return;
                                        }
                                    }
                                }

                            }
                            ucPolozkaZP._boolJeZmena = true;
                            if (DialogResult.Yes == ucPolozkaZP.SaveUdaje(boolDotaz))
                            {
                                _hlavni._ZmenaZP = true;

                                if (ucPolozkaZP != null)
                                {
                                    ucPolozkaZP.AktivujJeZmena(false);
                                }

                                // The item is put into the cache by the node's code before the
                                // rows are looked up below.
                                NovouPolozkuZPVlozitDoCache(nd.kod);

                                //nactu aktualizovana data do cache
                                int kodZJPR = ucPolozkaZP._kodPolozkyRozpoctu;
                                DataRow[] dr = dtCachePolozkyRozpoctu.Select(string.Format("kod={0} and k_zjist_protokol={1}", kodZJPR, kodZJ));
                                dr[0]["nactenoDetailne"] = false;
                                NactiDetail(kodZJPR, TYP_UZLU.ZMENAZP, dr[0]);

                                // After the protocol-specific row, every row sharing the item code
                                // is reloaded as a POLZP detail.
                                DataRow[] drN = dtCachePolozkyRozpoctu.Select(string.Format("kod = {0}", kodZJPR));
                                foreach (DataRow rr in drN)
                                {
                                    rr["nactenoDetailne"] = false;
                                    NactiDetail((int)rr["kod"], TYP_UZLU.POLZP, rr);
                                }

                                //pro zjiteni zda je vsechno fakturovano
                                //kontrolu provadime jen kdyz je polozka typu zmenova prace
                                if (Convert.ToInt32(dr[0]["k_polozka_parent"]) > 0)
                                {
                                    dtCachePolozkyRozpoctu.Select("kod =" + dr[0]["k_polozka_parent"])[0]["PodrizenaCerpana"] = true;
                                }
                                // Same parent-node refresh rule as for a plain protocol item.
                                if ((int)dr[0]["typ_skupina_nadr"] == 0)
                                {
                                    RefresProNadrizenuPolozku(uz);
                                }

                                AppToolBar.EnableToolBarButton(ToolBarButton.Toolbar_Odstran_Komponentu, true);
                            }
                            else
                            {
                                if (boolDotaz & priOdpovediNeCancelZahoditZmeny)
                                {
                                    if (ucPolozkaZP != null)
                                    {
                                        ucPolozkaZP.AktivujJeZmena(false);
                                    }
                                }
                            }
                        }
                    }
                    //po kazdem ulozeni kontrola na podbarveni radku gridu na brown
                    if (ucPolozkaZP != null)
                    {
                        if (!(ucPolozkaZP._drPolozka["mnozstvi"] == DBNull.Value) && !(ucPolozkaZP._dsUdaje.Tables["z_polozky"].Rows[0]["mnozstvi"] == DBNull.Value))
                        {
                            // For change items only the sign of the remaining invoiced quantity
                            // matters: a negative value marks the item, and the item's own
                            // quantity is not compared.
                            if (((decimal)ucPolozkaZP.udaje_PolozkaZP_Udaje1.c1TextBoxFakturovanoMnozstviZbyva.Value) < 0)
                            {
                                if (uz.Tag != null) ZabarviStejnePolZP((uz.Tag as NODEDATA).kod, true, (int)ucPolozkaZP._dsUdaje.Tables[0].Rows[0]["k_zjist_protokol"]);
                            }
                            else
                            {
                                if (uz.Tag != null) ZabarviStejnePolZP((uz.Tag as NODEDATA).kod, false, (int)ucPolozkaZP._dsUdaje.Tables[0].Rows[0]["k_zjist_protokol"]);
                            }

                        }
                    }
                    break;


                // Stage node. Pending changes are detected through the panel's Changed() rather
                // than a dirty flag.
                case TYP_UZLU.ETAPA:
                    if (_hlavni.ucOb != null)
                    {
                        // The stage is fetched from the variant by its tree codes before the
                        // prompt, and is used only when saving.
                        IEtapa et = _var.VratEtapu(nd.KodRStrom, nd.KodRStromPredchudce);
                        string strVarDotaz = StringResource.GetString("strObject") + " " + uz.Text + StringResource.GetString("strRN_WasChanged_N");
                        bool soucasneUkladat = true;
                        if (((ucUdajeBase)_hlavni.ucOb).Changed())
                        {
                            if (!GlobalObj.PravoZapisu)
                            {
                                MessageBox.Show(GlobalObj.PravoHlaska, StringResource.GetString("strASPE"), MessageBoxButtons.OK, MessageBoxIcon.Error);
                                return;
                            }

                            // With boolDotaz the user is asked. Any answer other than No keeps
                            // soucasneUkladat true; without boolDotaz the stage is saved without a
                            // prompt.
                            if (boolDotaz)
                            {
                                System.Windows.Forms.DialogResult dia = MessageBox.Show(strVarDotaz,
                                    StringResource.GetString("strObject") + " ", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                                if (dia != DialogResult.No)
                                { }
                                else
                                {
                                    soucasneUkladat = false;
                                }
                            }

                            if (soucasneUkladat)
                            {
                                // VlozTypCerpani runs before UpdateVlastnosti, so the drawing type
                                // is part of the data being written.
                                _hlavni.ucOb.VlozTypCerpani();

                                // The stage takes the panel's record dataset together with the
                                // extra data returned by VratDataKVaSRproSave.
                                et.UpdateVlastnosti(((ucUdajeBase)_hlavni.ucOb).VetaDS, _hlavni.ucOb.VratDataKVaSRproSave());
                                _hlavni.ucOb.AktivujJeZmena(false);

                                uz.Text = et.VratPopisUzlu().Trim();

                                // Builds the Uzel pair to redisplay the stage. The parent is
                                // either the variant itself or a parent stage, whose codes are
                                // read after et is reassigned to it.
                                IPrvek parent = et.Parent;
                                Uzel aktUz = new Uzel(nd.kod, nd.KodRStrom, nd.KodRStromPredchudce, TYP_UZLU.ETAPA);
                                Uzel parentUz;
                                if (parent.TypPrvku == TYP_UZLU.VARIANTA) parentUz = new Uzel(_var.KodVety, _var.KodRStrom, _var.KodPredchudceRStrom, TYP_UZLU.VARIANTA);
                                else
                                {
                                    et = parent as IEtapa;
                                    parentUz = new Uzel(et.KodVety, et.KodRStrom, et.KodPredchudceRStrom, TYP_UZLU.ETAPA);
                                }
                                ((ucUdajeBase)_hlavni.ucOb).AktVarianta = _var;
                                ((ucUdajeBase)_hlavni.ucOb).Zobraz(aktUz, parentUz);
                            }
                            else
                            {
                                ((ucUdajeBase)_hlavni.ucOb).IgnoreAllChanges();
                            }
                        }
                    }

                    break;


                // Building part node. It follows the stage flow, but without the drawing type
                // data.
                case TYP_UZLU.SD:
                    if (_hlavni.ucSD != null)
                    {
                        IStavebniDil sd = _var.VratStavebniDil(nd.KodRStrom, nd.KodRStromPredchudce);
                        string strVarDotaz = StringResource.GetString("strBuildingPart") + " " + uz.Text + StringResource.GetString("strRN_WasChanged_N");
                        bool soucasneUkladat = true;
                        if (((ucUdajeBase)_hlavni.ucSD).Changed())
                        {
                            if (!GlobalObj.PravoZapisu)
                            {
                                MessageBox.Show(GlobalObj.PravoHlaska, StringResource.GetString("strASPE"), MessageBoxButtons.OK, MessageBoxIcon.Error);
                                return;
                            }

                            if (boolDotaz)
                            {
                                System.Windows.Forms.DialogResult dia = MessageBox.Show(strVarDotaz,
                                    StringResource.GetString("strBuildingPart") + " ", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                                if (dia != DialogResult.No)
                                { }
                                else
                                {
                                    soucasneUkladat = false;
                                }
                            }

                            if (soucasneUkladat)
                            {
                                // Only the record dataset is written. The node is then relabelled
                                // from the panel and re-sorted.
                                sd.UpdateVlastnosti(((ucUdajeBase)_hlavni.ucSD).VetaDS);
                                uz.Text = ((ucUdajeBase)_hlavni.ucSD).VratPopisPolozkyDoStromu().Trim();
                                OsetriSortUzlu(uz);
                                System.Windows.Forms.TreeNode rodic = uz.Parent;

                                // The parent tree node's NODEDATA supplies the parent codes. The
                                // current node is passed as TYP_UZLU.OBJEKT and its parent as
                                // TYP_UZLU.ETAPA.
                                NODEDATA nDat = (NODEDATA)rodic.Tag;
                                Uzel uzAkt = new Uzel(nd.kod, nd.KodRStrom, nd.KodRStromPredchudce, TYP_UZLU.OBJEKT);
                                Uzel uzRodic = new Uzel(nDat.kod, nDat.KodRStrom, nDat.KodRStromPredchudce, TYP_UZLU.ETAPA);
                                ((ucUdajeBase)_hlavni.ucSD).AktVarianta = _var;
                                ((ucUdajeBase)_hlavni.ucSD).Zobraz(uzAkt, uzRodic);
                            }
                            else
                            {
                                ((ucUdajeBase)_hlavni.ucSD).IgnoreAllChanges();
                            }
                        }
                    }

                    break;
            }

            // After any branch that did not return, the synchro grid is refreshed if its tab is in
            // front.
            if (ucSynchroSeznam != null && ((TabControl)_hlavni.TabControlHlavni).SelectedTab == (TabPage)_hlavni.tabPageSynchroSeznamGrid)
            {
                NastavSynchroData();
            }

            // When a node removal or reload left no selection, the root is selected. This assumes
            // the tree has at least one root node.
            if (treeView1.SelectedNode == null)
            {
                treeView1.SelectedNode = treeView1.Nodes[0];
            }
        }

    }
}
