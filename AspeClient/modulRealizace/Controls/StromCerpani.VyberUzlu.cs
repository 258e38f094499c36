/*
 * Handles the tree side of the drawdown panel: settings from a dataset copied to the main form,
 * saving pending edits before the selection moves, mapping row numbers of a synchronised list onto
 * tree nodes, selecting nodes by code, and loading the main grid for whatever node is selected.
 * The methods share the main form `_hlavni`, the last shown node `StaryUzel`, and the caches
 * `dtCachePolozkyRozpoctu` and `dtCacheZjistovaciProtokoly`. `_boolBlokujSeznam` is set around
 * programmatic selection and grid loading. `NastavSelectUzelNaDaneUrovni` returns at once while it
 * is set. A row number is the position of a node in a depth-first walk that enters only expanded
 * nodes, with the first root as row 0. Most lookups by code search only that visible list, so
 * callers expand ancestors first when the target may be hidden.
 */
using System;
using System.Windows.Forms;
using System.Data;
using System.Drawing;
using AspeServer.Interface;
using AspeSdilene.Enums;
using AspeClient.Tools;
using System.Collections;
using AspeClient.modulAspe;
using AspeClient.modulRealizace.Controls.PolozkaZP;
using AspeClient.modulRealizace.Controls.SynchroSeznam_proStromCerpani;
using AspeClient.modulAspe.Komponenty;

namespace AspeClient.modulRealizace.Controls
{
    /// <summary>
    /// Panel se stromem čerpání
    /// </summary>
    public partial class StromCerpani : AspeClient.Tools.AspeBaseControl, IntefaceProAktualizaciPoSkonceniSkrolu
    {
        /// <summary>
        /// TreeView._Udaje_zobrazit_misto
        /// </summary>
        /// <param name="kontrolNaVlozeniDoPravehoTabu"></param>
        public void NadokujZvolenyControlDoPravehoTabuUdaje(Control kontrolNaVlozeniDoPravehoTabu)
        {

            // After this block the tab always holds the given control. An empty tab just receives
            // it. A tab holding other controls is cleared first. If the control is already there,
            // any other controls in the tab stay.
            if (_hlavni.tabPageVpravo_Udaje.Controls.Count == 0) _hlavni.tabPageVpravo_Udaje.Controls.Add(kontrolNaVlozeniDoPravehoTabu);
            kontrolNaVlozeniDoPravehoTabu.Dock = DockStyle.Fill;

            if (!_hlavni.tabPageVpravo_Udaje.Controls.Contains(kontrolNaVlozeniDoPravehoTabu))
            {
                _hlavni.tabPageVpravo_Udaje.Controls.Clear();
                _hlavni.tabPageVpravo_Udaje.Controls.Add(kontrolNaVlozeniDoPravehoTabu);
            }

        }

        public void NastavUdajeVar(DataSet ds)
        {
            // The control's own flag comes from the variant object's property, and only a boxed
            // true counts. The item control, the list and the main form get the value read from
            // the dataset below, so the two sources can differ.
            object rozlisovatStornoZP = ((IRstrom)_hlavni.ucVar._var).VratVlastnost("rozlisovat_stornoZP");
            this.RozlisovatStornoZP = rozlisovatStornoZP is bool && (bool)rozlisovatStornoZP;

            // Only the first row of the first table is read. These columns are cast straight to
            // bool, so they are expected to hold bool values.
            this.PovolitPrecerpaniFakt = (bool)ds.Tables[0].Rows[0]["povolit_precerpani_fakt"];
            this.PovolitPrecerpaniProv = (bool)ds.Tables[0].Rows[0]["povolit_precerpani_prov"];

            // The same setting from ds, with DBNull counting as false, goes to the item control,
            // the synchronised list and the main form.
            bool rozlisovatStornoZPds = ds.Tables[0].Rows[0]["rozlisovat_stornoZP"] != DBNull.Value && Convert.ToBoolean(ds.Tables[0].Rows[0]["rozlisovat_stornoZP"]);

            if (this.ucPolozkaZP != null)
            {
                this.ucPolozkaZP.RozlisovatStornoZP = rozlisovatStornoZPds;
            }

            if (this.ucSynchroSeznam != null)
            {
                this.ucSynchroSeznam.RozlisovatStornoZP = rozlisovatStornoZPds;
            }

            if (this._hlavni != null)
            {
                _hlavni.RozlisovatStornoZP = rozlisovatStornoZPds;
                _hlavni.PovolitPrecerpaniFakt = (bool)ds.Tables[0].Rows[0]["povolit_precerpani_fakt"];
                _hlavni.PovolitPrecerpaniProv = (bool)ds.Tables[0].Rows[0]["povolit_precerpani_prov"];
                // The closing date is passed on as a raw object, so it may be DBNull.
                _hlavni._Dat_uzaverky = ds.Tables[0].Rows[0]["dat_uzaverky"];
                // Any non-bool value, DBNull included, becomes false.
                _hlavni._Uzavirat_cerpani = ds.Tables[0].Rows[0]["uzavirat_cerpani"] is bool ? Convert.ToBoolean(ds.Tables[0].Rows[0]["uzavirat_cerpani"]) : false;
            }
        }

        /// <summary>
        /// Sets the same four closing settings on the main form as NastavUdajeVar, but from
        /// parameters. Nothing happens when the main form is not attached.
        /// </summary>
        public void NastavUzaverku(object dat_uzaverky, bool uzavirat_cervpani, bool povolitPrecerpaniFakt, bool povolitPrecerpaniProv)
        {
            if (this._hlavni != null)
            {
                _hlavni.PovolitPrecerpaniFakt = povolitPrecerpaniFakt;
                _hlavni.PovolitPrecerpaniProv = povolitPrecerpaniProv;
                _hlavni._Dat_uzaverky = dat_uzaverky;
                _hlavni._Uzavirat_cerpani = uzavirat_cervpani;
            }
        }

        /// <summary>
        /// Runs before the selection changes, so SelectedNode is still the node being left. The
        /// method records that node in StaryUzel1, works out whether its edits may be saved, and
        /// saves pending changes through SaveAktual(true, true). The wait cursor is set even when
        /// selection is blocked or no node is selected.
        /// </summary>
        private void treeView1_BeforeSelect(object sender, TreeViewCancelEventArgs e)
        {
            this.Cursor = Cursors.WaitCursor;
            // Programmatic selections that set _blokujSelect skip the permission check and the
            // save.
            if (_blokujSelect) return;

            TreeNode tn = this.treeView1.SelectedNode;
            if (tn == null) return;

            StaryUzel1 = tn;
            NODEDATA nd = tn.Tag as NODEDATA;
            

            // A protocol node always starts with save permission. Only TELDAREL mode can take it
            // away.
            if (nd.TypDatUzlu == TYP_UZLU.POLOZKA_ZP)
            {
                this._SavePermissionZP = true;
                if (SdileneObjekty.ModulASPESpravce.TELDAREL)
                {
                    // Edits are allowed unless the protocol row is marked teldarel_schvaleno. In that
                    // case only a user holding the REAL_SCHVAL_ZP_edit role in the configured
                    // rezim may save. A null or missing flag leaves saving allowed.
                    if (dtCacheZjistovaciProtokoly.Rows.Find(nd.kod) != null && dtCacheZjistovaciProtokoly.Rows.Find(nd.kod)["teldarel_schvaleno"] != DBNull.Value && (bool)dtCacheZjistovaciProtokoly.Rows.Find(nd.kod)["teldarel_schvaleno"])
                    {
                        this._SavePermissionZP = false;

                        ISecurity intface = SdileneObjekty.ModulASPESpravce as ISecurity;
                        if (intface != null && intface.RoleAktualnihoUzivateleObsahuje("REAL_SCHVAL_ZP_edit", System.Configuration.ConfigurationSettings.AppSettings["rezim"])) this._SavePermissionZP = true;
                    }
                }
            }

            // Leaving a budget item saves only when the item control reports a change.
            if (nd.TypDatUzlu == TYP_UZLU.POLOZKA_ROZPOCTU)
                if (this.ucPolozkaZP != null && this.ucPolozkaZP._boolJeZmena) this.SaveAktual(true, true);

            // For a protocol item the owning protocol is found through the budget item cache.
            // kod_polozkyZP gives the rows, and only the first row's k_zjist_protokol is used to
            // look up the approval flag. With no matching row, saving stays allowed.
            if (nd.TypDatUzlu == TYP_UZLU.POLOZKA_ZJIST_PROTOKOLU)
            {
                this._SavePermisionPR = true;
                if (SdileneObjekty.ModulASPESpravce.TELDAREL)
                {
                    DataRow[] ndsrows = dtCachePolozkyRozpoctu.Select(String.Format("kod_polozkyZP = {0}", nd.kod));
                    if (ndsrows.Length > 0 && dtCacheZjistovaciProtokoly.Rows.Find(ndsrows[0]["k_zjist_protokol"])["teldarel_schvaleno"] != DBNull.Value && (bool)dtCacheZjistovaciProtokoly.Rows.Find(ndsrows[0]["k_zjist_protokol"])["teldarel_schvaleno"])
                    {
                        this._SavePermisionPR = false;

                        ISecurity intface = SdileneObjekty.ModulASPESpravce as ISecurity;
                        if (intface != null && intface.RoleAktualnihoUzivateleObsahuje("REAL_SCHVAL_ZP_edit", System.Configuration.ConfigurationSettings.AppSettings["rezim"])) this._SavePermisionPR = true;
                    }
                }

                // The save runs after the permission flag is set, so SaveAktual sees the
                // permission of the node being left.
                if (this.ucPolozkaZP != null && this.ucPolozkaZP._boolJeZmena) this.SaveAktual(true, true);
            }

            // Building object and subsystem nodes save only when their detail control, viewed as
            // ucUdajeBase, reports Changed().
            if (nd.TypDatUzlu == TYP_UZLU.SO)
                if (this._hlavni.ucOb != null && ((AspeClient.Rozpocet.ucUdaje.ucUdajeBase)(this._hlavni.ucOb)).Changed())
                {
                    this.SaveAktual(true, true);
                }

            if (nd.TypDatUzlu == TYP_UZLU.PS)
                if (this._hlavni.ucSD != null && ((AspeClient.Rozpocet.ucUdaje.ucUdajeBase)(this._hlavni.ucSD)).Changed())
                {
                    this.SaveAktual(true, true);
                }
        }

        /// <summary>
        /// Continues a depth-first count through the children of node, entering only expanded
        /// children. i is a running row counter shared by reference with the caller. It returns the
        /// node whose row equals radek, or null. Example: root A is expanded with children B and C,
        /// and root D is collapsed. The caller puts A at i=0, then this method counts B=1 and C=2,
        /// so radek 2 returns C with i left at 2.
        /// </summary>
        private TreeNode getNodeAtRow(ref int i, int radek, TreeNode node)
        {
            TreeNode selecedNode = null;
            foreach (TreeNode childNode in node.Nodes) {
                ++i;
                if (i == radek)
                {
                    selecedNode = childNode;
                    break;
                }
                else
                {
                    if (childNode.IsExpanded)
                    {
                        TreeNode sn = getNodeAtRow(ref i, radek, childNode);
                        // The recursion stops as soon as the counter reaches radek, so i >= radek
                        // here means the target lay inside that subtree. Otherwise i has moved
                        // past all of the subtree's visible rows.
                        if (i >= radek)
                        {
                            selecedNode = sn;
                            break;
                        }
                    }

                
                }
            }
            return selecedNode;
        }

        /// <summary>
        /// Aligns the tree with a synchronised list. radek is the row to select, topRadek is the
        /// list's top row, and rowCount is the list's row count. Selecting a node brings it into
        /// view. The row at rowCount - 2 is selected first and then topRadek, which scrolls the
        /// tree so both ends of the list's range are shown. These two passes run with the tree
        /// hidden and AfterSelect detached, but BeforeSelect still fires for them.
        /// </summary>
        public void NastavSelectUzel(int radek, int topRadek, int rowCount)
        {
            int i=-1;
            TreeNode tn = null;

                this.treeView1.AfterSelect -= new TreeViewEventHandler(this.treeView1_AfterSelect);
                this.treeView1.Visible = false;
                try
                {
                    i = -1;
                    tn = null;
                    // Each of the three walks repeats the getNodeAtRow count over every root,
                    // starting at i = -1 so that the first root becomes row 0.
                    foreach (TreeNode tn1 in this.treeView1.Nodes)
                    {
                        ++i;
                        if (i == (rowCount - 2))
                        {
                            tn = tn1;
                            break;
                        }
                        else
                        {
                            if (tn1.IsExpanded)
                            {
                                TreeNode sn = getNodeAtRow(ref i, (rowCount - 2), tn1);
                                if (i >= (rowCount - 2))
                                {
                                    tn = sn;
                                    break;
                                }
                            }

                        }
                    }
                    if (tn != null)  this.treeView1.SelectedNode = tn;

                    i = -1;
                    tn = null;
                    foreach (TreeNode tn1 in this.treeView1.Nodes)
                    {
                        ++i;
                        if (i == topRadek)
                        {
                            tn = tn1;
                            break;
                        }
                        else
                        {
                            if (tn1.IsExpanded)
                            {
                                TreeNode sn = getNodeAtRow(ref i, topRadek, tn1);
                                if (i >= topRadek) 
                                {
                                    tn = sn;
                                    break;
                                }
                            }

                        }
                    }
                    if (tn != null) this.treeView1.SelectedNode = tn;

                }
                finally
                {
                    this.treeView1.Visible = true;
                    this.treeView1.AfterSelect += new TreeViewEventHandler(this.treeView1_AfterSelect);
                }

                // This pass runs after AfterSelect is back, so only the selection of radek raises
                // it. If radek is past the last visible row, the selection from the earlier passes
                // stays.
                i = -1;
                tn = null;
                foreach (TreeNode tn1 in this.treeView1.Nodes)
                {
                    ++i;
                    if (i == radek)
                    {
                        tn = tn1;
                        break;
                    }
                    else
                    {
                        if (tn1.IsExpanded)
                        {
                            TreeNode sn = getNodeAtRow(ref i, radek, tn1);
                            if (i >= radek)
                            {
                                tn = sn;
                                break;
                            }
                        }
                    }
                }
                if (tn != null) this.treeView1.SelectedNode = tn;
        }

        /// <summary>
        /// Selects the first root, if any, without any blocking.
        /// </summary>
        public void NastavSelectUzelVarianta()
        {
            if (this.treeView1.Nodes.Count > 0) this.treeView1.SelectedNode = this.treeView1.Nodes[0];
        }

        /// <summary>
        /// Selects the node with code kod of the same kind as the current selection. For protocol
        /// items and budget items not yet visible, the parent protocol node is found from the
        /// budget item cache, expanded, and its matching child selected. Nothing happens while
        /// _boolBlokujSeznam is set or when the selected node is a root.
        /// </summary>
        public void NastavSelectUzelNaDaneUrovni(int kod)
        {

            if (!this._boolBlokujSeznam)
            {
                TreeNode treeNode;
                TreeNode tn = (TreeNode)this.treeView1.SelectedNode;
                if (tn != null && (treeNode = tn.Parent) != null)
                {
                    NODEDATA nd = (NODEDATA)tn.Tag;
                    if (nd.TypDatUzlu == TYP_UZLU.POLOZKA_ZJIST_PROTOKOLU)
                    {
                        if (NAjdi_UzelPodleKOdu(kod, TYP_UZLU.POLOZKA_ZJIST_PROTOKOLU) == null)//je odchytnut klik na odkaz
                        {
                            _boolBlokujSeznam = true;

                            // The protocol item's budget item rows give k_polozka, which is opened
                            // to reach its parent. The parent's KodVety and the protocol key then
                            // pick the protocol rows to look for in the tree.
                            DataRow[] drszp = this.dtCachePolozkyRozpoctu.Select("kod_polozkyZP=" + kod);
                            if (drszp.Length == 0)
                            {
                                _boolBlokujSeznam = false;
                                return;
                            }
                            IPolozkaRozpoctu polozkaRozpoctu = _ImodulAspe.OtevriPolozkuRozpoctu((int)(drszp[0]["k_polozka"]));
                            DataRow[] dr = this.dtCachePolozkyRozpoctu.Select("kod=" + ((IRstrom)polozkaRozpoctu.Parent).KodVety + " and k_zjist_protokol = " + drszp[0]["k_zjist_protokol"]);

                            TreeNode uzel = null;
                            // Each row's lookup overwrites uzel, so the node for the last row is
                            // used, even when that lookup returns null.
                            foreach (DataRow dr1 in dr)
                            {
                                uzel = this.NAjdi_UzelPodleKOdu((int)(dr1["kod"]), TYP_UZLU.POLOZKA_ZJIST_PROTOKOLU);
                            }
                            if (uzel != null)
                            {
                                // Expanding first makes the children real visible nodes before one
                                // is selected.
                                uzel.Expand();
                                foreach (TreeNode subUzel in uzel.Nodes)
                                {
                                    if (((NODEDATA)subUzel.Tag).kod == kod && ((NODEDATA)subUzel.Tag).TypDatUzlu == TYP_UZLU.POLOZKA_ZJIST_PROTOKOLU)
                                    {
                                        this.treeView1.SelectedNode = subUzel;
                                        _boolBlokujSeznam = false;
                                        return;
                                    }
                                }
                            }

                            _boolBlokujSeznam = false;

                        }

                    }
                    if (nd.TypDatUzlu == TYP_UZLU.POLOZKA_ROZPOCTU)
                    {
                        if (NAjdi_UzelPodleKOdu(kod, TYP_UZLU.POLOZKA_ROZPOCTU) == null)//je odchytnut klik na odkaz
                        {
                            _boolBlokujSeznam = true;

                            DataRow[] drszp = this.dtCachePolozkyRozpoctu.Select("kod=" + kod);
                            if (drszp.Length == 0)
                            {
                                _boolBlokujSeznam = false;
                                return;
                            }
                            IPolozkaRozpoctu polozkaRozpoctu = this._ImodulAspe.OtevriPolozkuRozpoctu(kod);
                            // The fallback applies only when the opened item's parent is itself a
                            // budget item. Otherwise the method returns with the flag cleared.
                            if (polozkaRozpoctu == null || ((IPrvek)polozkaRozpoctu).Parent.TypPrvku != TYP_UZLU.POLOZKA_ROZPOCTU)
                            {
                                _boolBlokujSeznam = false;
                                return;
                            }
                            DataRow[] dr = this.dtCachePolozkyRozpoctu.Select("kod=" + ((IRstrom)polozkaRozpoctu.Parent).KodVety + " and k_zjist_protokol = " + drszp[0]["k_zjist_protokol"]);

                            TreeNode uzelZjistProtokol = null;
                            foreach (DataRow dr1 in dr)
                            {
                                uzelZjistProtokol = this.NAjdi_UzelPodleKOdu((int)(dr1["kod"]), TYP_UZLU.POLOZKA_ZJIST_PROTOKOLU);
                            }
                            if (uzelZjistProtokol != null)
                            {
                                uzelZjistProtokol.Expand();
                                foreach (TreeNode subUzel in uzelZjistProtokol.Nodes)
                                {
                                    if (((NODEDATA)subUzel.Tag).kod == kod && ((NODEDATA)subUzel.Tag).TypDatUzlu == TYP_UZLU.POLOZKA_ROZPOCTU)
                                    {
                                        this.treeView1.SelectedNode = subUzel;
                                        _boolBlokujSeznam = false;
                                        return;
                                    }
                                }
                            }

                            _boolBlokujSeznam = false;
                        }
                    }


                    // This is reached when the target is already visible or the fallback found no
                    // child. A plain lookup among visible nodes follows, and the method returns
                    // whether or not a node was found.
                    if (nd.TypDatUzlu == TYP_UZLU.POLOZKA_ROZPOCTU || nd.TypDatUzlu == TYP_UZLU.POLOZKA_ZJIST_PROTOKOLU)
                    {
                        _boolBlokujSeznam = true;
                        TreeNode tn1 = NAjdi_UzelPodleKOdu(kod, nd.TypDatUzlu);
                        if (tn1 != null) this.treeView1.SelectedNode = tn1;
                        _boolBlokujSeznam = false;
                        return;
                    }

                    // When the code equals the current node's code, nothing changes.
                    if (nd.kod != kod)
                    {
                        // With the menu option checked, a ZP node may sit in a collapsed branch,
                        // so its ancestors from VratStrukturuPredchudcuZP are expanded first.
                        if (nd.TypDatUzlu == TYP_UZLU.POLOZKA_ZP && this._hlavni.c1CmdMenu.Checked)
                        {
                            DataSet dsPredchudci = GlobalObj.modulAspeI.VratStrukturuPredchudcuZP(kod);
                            // Rows are walked from last to first. The lookup sees only visible
                            // nodes, so each expansion has to make the next ancestor in this order
                            // visible.
                            for (int radek = dsPredchudci.Tables[0].Rows.Count; radek > 0; radek--)
                            {
                                TreeNode uzelPredchudce = NAjdi_UzelPodleKOdu((int)dsPredchudci.Tables[0].Rows[radek - 1]["k_vety"], (TYP_UZLU)(int)dsPredchudci.Tables[0].Rows[radek - 1]["k_typ_uzlu"]);
                                if (!uzelPredchudce.IsExpanded) uzelPredchudce.Expand();
                            }
                            // The recursive search starts with the children of the first root, so
                            // that root itself is never matched.
                            NajdiSelectUzelZPPodleKodu(kod, this.treeView1.Nodes[0]);
                        }
                        else
                        {
                            // Otherwise only the siblings of the current node are searched. A
                            // match needs the code and the node type of StaryUzel.
                            TreeNodeCollection tncol = treeNode.Nodes;
                            foreach (TreeNode tn1 in tncol)
                            {
                                if (tn1.Tag != null && tn1.Tag is NODEDATA)
                                {
                                    nd = (NODEDATA)tn1.Tag;
                                    if (nd.kod == kod && ((NODEDATA)this.StaryUzel.Tag).TypDatUzlu == nd.TypDatUzlu)
                                    {
                                        _boolBlokujSeznam = true;
                                        this.treeView1.SelectedNode = tn1;
                                        _boolBlokujSeznam = false;
                                        break;
                                    }
                                }
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Walks every descendant of uzel depth-first, collapsed ones included, and stops at the
        /// first ZP node with code kodZP. Selection then goes through the visible-node lookup, so
        /// the node must already be shown for it to be selected. The return value tells recursive
        /// callers to stop.
        /// </summary>
        private bool NajdiSelectUzelZPPodleKodu(int kodZP, TreeNode uzel)
        {
            foreach (TreeNode tn in uzel.Nodes)
            {
                // Nodes without a tag are skipped and their children are not searched.
                if (tn.Tag == null) continue;
                NODEDATA nd = (NODEDATA)tn.Tag;
                if (nd.TypDatUzlu == TYP_UZLU.POLOZKA_ZP && nd.kod == kodZP)
                {
                    _boolBlokujSeznam = true;
                    this.treeView1.SelectedNode = NAjdi_UzelPodleKOdu(nd.kod, nd.TypDatUzlu);
                    _boolBlokujSeznam = false;
                    return true;
                }
                else if(NajdiSelectUzelZPPodleKodu(kodZP, tn)) return true;
                
            }
            return false;
        }

        

        public void NastavXGrid()
        {
            // Loads the grid only when a node is selected.
            if(this.treeView1.SelectedNode != null) NastavXGrid(this.treeView1.SelectedNode);
        }

        /// <summary>
        /// Fills the main grid for node uzel. If the previous node is of the same type and the
        /// grid's first table already has a row with this node's code, only the grid's current row
        /// moves, unless vyvolanoRozvazani is set. When _ZmenaZP is set, the grid also only moves
        /// its current row. In every other case a new data source is set up from parameters chosen
        /// by the node type.
        /// </summary>
        public void NastavXGrid(TreeNode uzel)
        {
             this._hlavni.xGrid1._NastavMenu = this._hlavni.varianta.VratMenuVarianty();

             NODEDATA nd = uzel.Tag as NODEDATA;

             bool stejnyTyp = false;

             if (this.StaryUzel != null)
             {
                 NODEDATA nd1 = this.StaryUzel.Tag as NODEDATA;
                 // The grid's current data is checked for a row with this node's code. A kod of 12
                 // builds the filter "kod = 12".
                 if (nd1.TypDatUzlu == nd.TypDatUzlu && this._hlavni.xGrid1.DataSet.Tables[0].Select("kod = " + nd.kod).Length != 0)
                 {
                     stejnyTyp = true;
                 }
             }
              

            


             if (uzel == null) return;
             // && binds before ||, so _ZmenaZP alone is enough to keep the loaded data.
             if (stejnyTyp && !vyvolanoRozvazani || _hlavni._ZmenaZP)
             {
                 this._hlavni.xGrid1.KodVybranehoRadku = nd.kod;
             }
             else
             {
                 // These fields are updated only when the grid is reloaded. The comparison above
                 // therefore always refers to the node that last loaded data.
                 this.staryParent = uzel.Parent;
                 this.StaryUzel = uzel;

                 this._boolBlokujSeznam = true;

                 object[] parametry = null;
                 switch (nd.TypDatUzlu)
                 {
                     case TYP_UZLU.POLOZKA_ZP:

                         this._hlavni.xGrid1.ZobrazitCheckboxy = true;
                             // A root ZP node loads nothing. A nested one sets up the unbinding,
                             // then passes its code and the current user's code when
                             // FiltrujObjekty is on, else -1.
                             if (uzel.Parent != null)
                             {
                                 this._hlavni.NastavRozvazani();

                                 NODEDATA ndPodzakazka = (NODEDATA)uzel.Parent.Tag;
                                 int kodRozvazani = this._hlavni.VratKodRozvazani(); 
                                 parametry = new object[2] { kodRozvazani, FiltrujObjekty ? AspeClient.Tools.SdileneObjekty.ModulASPESpravce.KodAktualnihoUzivatele : -1 };
                                 this._hlavni.ZajistiAlokaciDatovehoInterfaceProXGrid(nd.TypDatUzlu, parametry, nd.kod);
                             }
                         break;
                     case TYP_UZLU.RADEK_ASPE_PRICH:
                         this._hlavni.xGrid1.ZobrazitCheckboxy = true;
                         // An incoming row node takes its grandparent's code as the only
                         // parameter.
                         NODEDATA nodeDataPodzakazka2 = (NODEDATA)uzel.Parent.Parent.Tag;
                         int kodRPodzakazka2 = nodeDataPodzakazka2.kod;
                         parametry = new object[1] { kodRPodzakazka2 };
                         this._hlavni.ZajistiAlokaciDatovehoInterfaceProXGrid(nd.TypDatUzlu, parametry, nd.kod);
                         break;
                     case TYP_UZLU.POLOZKA_ZJIST_PROTOKOLU:

                         this._hlavni.xGrid1.ZobrazitCheckboxy = false;
                         // The second parameter is normally the parent's KodRStrom. In the view
                         // without subsystems, paging is turned off and the predecessor code is
                         // used: the node's own when its parent is a ZP node, otherwise the
                         // parent's.
                         int kodZjistovaku = this.ZjistiKodZjistovakuZUzlu(uzel);
                         TreeNode uzelPodzakazky = uzel;
                         NODEDATA nodeDataPodzakazka = (NODEDATA)uzel.Parent.Tag;
                         parametry = new object[2] { kodZjistovaku, null };
                         if (!ZobrazeniBezSD)
                         {
                             parametry[1] = nodeDataPodzakazka.KodRStrom;
                         }
                         else
                         {
                             this._hlavni.xGrid1.PagingEnabled = false;
                             if (nodeDataPodzakazka.TypDatUzlu == TYP_UZLU.POLOZKA_ZP) parametry[1] = ((NODEDATA)uzel.Tag).KodRStromPredchudce;
                             else parametry[1] = nodeDataPodzakazka.KodRStromPredchudce;
                         }

                         this._hlavni.ZajistiAlokaciDatovehoInterfaceProXGrid(nd.TypDatUzlu, parametry, nd.kod);
                         break;
                     case TYP_UZLU.POLOZKA_ROZPOCTU:
                         _hlavni.xGrid1.ZobrazitCheckboxy = false;
                         TreeNode uzelNadrazeny = uzel.Parent;
                         NODEDATA ndNadrazeny = uzelNadrazeny.Tag as NODEDATA;
                         // The code walks up to the nearest subsystem (PS) node when subsystems
                         // are shown, or to the nearest building object (SO) node otherwise or in
                         // the view without subsystems. It then walks up again from the parent to
                         // the nearest ZP node. Both loops rely on such an ancestor existing.
                         TYP_UZLU typHledanehoUzlu = this._hlavni._ZobrazovatSD ? TYP_UZLU.PS : TYP_UZLU.SO;
                         if (ZobrazeniBezSD) typHledanehoUzlu = TYP_UZLU.SO;
                         while (ndNadrazeny.TypDatUzlu != typHledanehoUzlu)
                         {
                             uzelNadrazeny = uzelNadrazeny.Parent;
                             ndNadrazeny = uzelNadrazeny.Tag as NODEDATA;
                         }

                         uzelNadrazeny = uzel.Parent;
                         NODEDATA ndPolozkaZP = uzelNadrazeny.Tag as NODEDATA;
                         while (ndPolozkaZP.TypDatUzlu != TYP_UZLU.POLOZKA_ZP)
                         {
                             uzelNadrazeny = uzelNadrazeny.Parent;
                             ndPolozkaZP = uzelNadrazeny.Tag as NODEDATA;
                         }

                         parametry = new object[3] { ndNadrazeny.KodRStrom, ndNadrazeny.KodRStromPredchudce, ndPolozkaZP.kod };
                         // Budget items load the grid as type Z_POLOZKA, not under their own node
                         // type.
                         this._hlavni.ZajistiAlokaciDatovehoInterfaceProXGrid(TYP_UZLU.Z_POLOZKA, parametry, nd.kod);
                         break;
                     case TYP_UZLU.SO:
                         this._hlavni.xGrid1.ZobrazitCheckboxy = false;
                         TreeNode uzelZP = uzel.Parent;
                         NODEDATA ndZP = (NODEDATA)uzelZP.Tag;
                         // This climbs to the nearest SO or ZAKAZKA ancestor. For an SO nested
                         // under an SO, the outer one's KodRStrom is passed with the node's own
                         // code and the user filter code.
                         while (ndZP.TypDatUzlu != TYP_UZLU.SO && ndZP.TypDatUzlu != TYP_UZLU.ZAKAZKA)
                         {
                             TreeNode parentNode = uzelZP.Parent;
                             uzelZP = parentNode;
                             ndZP = (NODEDATA)uzelZP.Tag;
                         }

                         parametry = new object[3] { ndZP.KodRStrom, ((NODEDATA)uzel.Tag).KodRStrom, FiltrujObjekty ? AspeClient.Tools.SdileneObjekty.ModulASPESpravce.KodAktualnihoUzivatele : -1 };
                         this._hlavni.ZajistiAlokaciDatovehoInterfaceProXGrid(nd.TypDatUzlu, parametry, nd.kod);
                        
                         break;
                     case TYP_UZLU.PS:
                         this._hlavni.xGrid1.ZobrazitCheckboxy = false;

                         TreeNode uzelZP1 = uzel.Parent;
                         NODEDATA ndZP1 = (NODEDATA)uzelZP1.Tag;
                         // A subsystem node passes the KodRStrom of its nearest SO ancestor.
                         while (!(ndZP1.TypDatUzlu == TYP_UZLU.SO))
                         {
                             TreeNode parentNode = uzelZP1.Parent;
                             uzelZP1 = parentNode;
                             ndZP1 = (NODEDATA)uzelZP1.Tag;
                         }

                         parametry = new object[1] { ndZP1.KodRStrom };
                         this._hlavni.ZajistiAlokaciDatovehoInterfaceProXGrid(nd.TypDatUzlu, parametry, nd.kod);
                         break;
                     case TYP_UZLU.ZAKAZKA:
                         this._hlavni.xGrid1.ZobrazitCheckboxy = false;
                         NODEDATA ndZakazka = uzel.Tag as NODEDATA;
                         parametry = new object[1] { ndZakazka.kod };
                         this._hlavni.ZajistiAlokaciDatovehoInterfaceProXGrid(nd.TypDatUzlu, parametry, nd.kod);
                         break;

                     // Other node types load with no parameters.
                     default:
                         this._hlavni.ZajistiAlokaciDatovehoInterfaceProXGrid(nd.TypDatUzlu, null, nd.kod);
                         break;
                 }

                 // The flag is cleared only on the reload branch, after the grid has been set up.
                 this._boolBlokujSeznam = false;
             }
        }

        public void OsetriZmenuCheckedZobrazovatPR()
        {
            // Copies the checkbox state into the field before rebuilding the tree. The second
            // overload also passes a node.
            this._boolZobrazovatPolozkyRozpoctuVeStromu = this._hlavni.checkBoxZobrazovatPolozkyRozpoctu.Checked;
            this.PrepnoutZobrazeniStromu(this._boolZobrazovatPolozkyRozpoctuVeStromu);
        }

        public void OsetriZmenuCheckedZobrazovatPR(TreeNode tn)
        {
            this._boolZobrazovatPolozkyRozpoctuVeStromu = this._hlavni.checkBoxZobrazovatPolozkyRozpoctu.Checked;
            this.PrepnoutZobrazeniStromu(this._boolZobrazovatPolozkyRozpoctuVeStromu, tn);
        }

        public void UdalostiRegister()
        {
            // The handlers are kept in fields, and the null checks mean repeated calls subscribe
            // to the toolbar events once.
            if (this.eventToolBarButtonMenuExpandingEvent == null)
            {
                this.eventToolBarButtonMenuExpandingEvent = AppToolBar_OnToolBarButtonMenuExpandingEvent;
                SdileneObjekty.AppToolBar.OnToolBarButtonMenuExpandingEvent += this.eventToolBarButtonMenuExpandingEvent;
            }
            if (this.eventProToolBarButtonClicked == null)
            {
                this.eventProToolBarButtonClicked = AppToolBar_OnToolBarButtonClickedEvent;
                SdileneObjekty.AppToolBar.OnToolBarButtonClickedEvent += this.eventProToolBarButtonClicked;
            }

            // The document drag-and-drop event has no such check.
            modulDMS.DragDropDokumentDto.ClickAddDokToRefDok += new modulDMS.DragDropDokumentDto.ClickAddDokToRefDokHandler(this.AddDokumentToRefDokDto_ClickAddDokToRefDok);
        }

        /// <summary>
        /// Bolds or restores the visible protocol item node whose kod equals k_polozka. Restoring
        /// uses the control's own font. A hidden or missing node is left alone.
        /// </summary>
        private void MyZmena(bool tucne, int k_polozka)
        {
            TreeNode uzel = this.NajitUzelPZPPodle_Kodu(k_polozka);
            if (uzel != null)
            {
                if (tucne)
                {
                    uzel.NodeFont = new Font("Times New Roman", 10, FontStyle.Bold);
                }
                else
                {
                    uzel.NodeFont = this.Font;
                }
            }

        }

        /// <summary>
        /// Same as MyZmena, but for the visible node of any given type and code.
        /// </summary>
        private void MyZmena2(bool tucne, int polozka, TYP_UZLU typ_u)
        {
            TreeNode uzel = this.NAjdi_UzelPodleKOdu(polozka, typ_u);
            if (uzel != null)
            {
                if (tucne)
                {
                    uzel.NodeFont = new Font("Times New Roman", 10, FontStyle.Bold);
                }
                else
                {
                    uzel.NodeFont = this.Font;
                }
            }

        }

        /// <summary>
        /// radek indexes the visible node list. Expanding is left to the tree's own events. A
        /// collapse runs with AfterCollapse detached, and NastavSynchroData then refreshes the list
        /// directly, once.
        /// </summary>
        private void DoubleClick(int radek)
        {
            TreeNode t = NajitUzelPodleRadku(radek);
            if (!t.IsExpanded)
            {
                t.Expand();
            }
            else
            {
                this.treeView1.AfterCollapse -= new TreeViewEventHandler(this.treeView1_AfterCollapse);
                try
                {
                    t.Collapse();
                }
                finally
                {
                    this.treeView1.AfterCollapse += new TreeViewEventHandler(this.treeView1_AfterCollapse);
                }
                this.NastavSynchroData();
            }
        }

        private void KeyUpDown(int radek, bool nahoru)
        {
            SelectUzelPodleRadku(radek, nahoru);
        }

        /// <summary>
        /// The row is an index into the same visible list the other lookups build, so it must be
        /// within that list's range.
        /// </summary>
        private TreeNode NajitUzelPodleRadku(int radek)
        {
            TreeNode uzel = null;
            ArrayList seznam = this.VytvorSeznamViditelnychUzlu();
            uzel = (TreeNode)seznam[radek];
            return uzel;

        }

        /// <summary>
        /// Moves the selection one visible node up or down from the node at radek, then refreshes
        /// as after scrolling. -1 means no row. At the first or last visible node nothing changes.
        /// </summary>
        private void SelectUzelPodleRadku(int radek, bool nahoru)
        {
            if (radek == -1) return;
            TreeNode uzel = null;
            ArrayList seznam = this.VytvorSeznamViditelnychUzlu();
            uzel = (TreeNode)seznam[radek];

            if (nahoru)
            {

                if (radek != -1)
                {
                    uzel = uzel.PrevVisibleNode;
                    if (uzel != null)
                    {
                        this.treeView1.SelectedNode = uzel;
                        AktualizujPoSkonceniSkrolu();
                    }
                }
            }
            else
            {
                uzel = uzel.NextVisibleNode;
                if (uzel != null)
                {
                    this.treeView1.SelectedNode = uzel;
                    AktualizujPoSkonceniSkrolu();
                }
            }

        }

        /// <summary>
        /// Searches the whole branch collected by fillListOfNodes, hidden nodes included, and
        /// returns the first node of the given type and code, or null.
        /// </summary>
        private TreeNode NajitUzelPodleKOduPodVetvi(int kod, TYP_UZLU typ, TreeNode SelectVetev)
        {
            TreeNode uzel = null;
            ArrayList seznam = new ArrayList();
            this.fillListOfNodes(SelectVetev, ref seznam);

            foreach (TreeNode tn in seznam)
            {
                if (((NODEDATA)tn.Tag).TypDatUzlu == typ)
                {
                    if (((NODEDATA)tn.Tag).kod == kod)
                    {
                        uzel = tn;
                        break;
                    }
                }
            }

            return uzel;
        }

        /// <summary>
        /// Searches only visible nodes and only protocol items. The first match in row order wins.
        /// </summary>
        private TreeNode NajitUzelPZPPodle_Kodu(int kod)
        {
            TreeNode uzel = null;
            ArrayList seznam = this.VytvorSeznamViditelnychUzlu();

            foreach (TreeNode tn in seznam)
            {
                if (((NODEDATA)tn.Tag).TypDatUzlu == TYP_UZLU.POLOZKA_ZJIST_PROTOKOLU)
                {
                    if (((NODEDATA)tn.Tag).kod == kod)
                    {
                        uzel = tn;
                        break;
                    }
                }
            }

            return uzel;
        }

        /// <summary>
        /// Generic visible-node lookup used by most selection code. Nodes in collapsed branches are
        /// never found. Every visible node is expected to carry a NODEDATA tag.
        /// </summary>
        private TreeNode NAjdi_UzelPodleKOdu(int kod, TYP_UZLU typ)
        {
            TreeNode uzel = null;
            ArrayList seznam = this.VytvorSeznamViditelnychUzlu();

            foreach (TreeNode tn in seznam)
            {
                if (((NODEDATA)tn.Tag).TypDatUzlu == typ)
                {
                    if (((NODEDATA)tn.Tag).kod == kod)
                    {
                        uzel = tn;
                        break;
                    }
                }
            }

            return uzel;
        }

        /// <summary>
        /// This overload records the state in TUCNE and walks every node, hidden ones included. It
        /// matches protocol and budget items by KodRStrom rather than kod, and changes every match,
        /// not just the first.
        /// </summary>
        private void MyZmena2(bool tucne, int k_polozka)
        {
            this.TUCNE = tucne;

            ArrayList Uzly = this.VytvorSeznamVsechUzlu();

            foreach (TreeNode tn in Uzly)
            {
                if (tn.Tag != null)
                    if (((NODEDATA)tn.Tag).TypDatUzlu == TYP_UZLU.POLOZKA_ZJIST_PROTOKOLU || ((NODEDATA)tn.Tag).TypDatUzlu == TYP_UZLU.POLOZKA_ROZPOCTU)
                    {
                        if (((NODEDATA)tn.Tag).KodRStrom == k_polozka)
                        {
                            if (tucne)
                            {
                                tn.NodeFont = new Font("Times New Roman", 10, FontStyle.Bold);
                            }
                            else
                            {
                                tn.NodeFont = this.Font;
                            }
                        }
                    }
            }

        }

    }
}
