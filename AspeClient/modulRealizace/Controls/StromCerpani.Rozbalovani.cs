/*
 * Lazily fills and prunes the drawing tree and builds its right-click menus. Expanding a node runs
 * MyExpand, which chooses a server query by node type, replaces the empty placeholder child with
 * real nodes and fills the shared caches dtCacheZjistovaciProtokoly and dtCachePolozkyRozpoctu.
 * Collapsing throws the children away and puts a placeholder back, so the next expand reloads from
 * the server. PrepnoutZobrazeniStromu and the two recursive walkers reload or strip parts of the
 * tree when budget items are switched on or off. After each change the synchronized list is
 * refreshed through NastavSynchroData, but only while the first main tab is selected and the flags
 * neprovadetNastaveniSynchroGrid, expandingByKey and expandujuHromadne allow it.
 */
using System;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using AspeClient.Tools;
using AspeClient.Rozpocet;
using AspeClient.modulAspe;
using AspeClient.modulAspe.Komponenty;
using AspeServer.Interface;
using AspeClient.modulDMS;
using AspeClient.modulRealizace.Controls.ZjistovaciProtokoly;
using AspeSdilene.Enums;
using AspeClient.modulRealizace.Controls.PolozkaZP;
using System.Resources;
using AspeClient.modulRealizace.Controls.SynchroSeznam_proStromCerpani;
using System.Collections.Generic;

namespace AspeClient.modulRealizace.Controls
{
    public partial class StromCerpani : AspeBaseControl, IntefaceProAktualizaciPoSkonceniSkrolu
    {
        /// <summary>
        /// přepíná strom na zobrazení s/bez pol.rozpočtu
        /// </summary>
        /// <param name="boolZobrazujVcetnePolozekRozpoctu">false = jen ZP, true = ZP vč. pol.rozp.</param>
        public void PrepnoutZobrazeniStromu(bool boolZobrazujVcetnePolozekRozpoctu)
        {
            // An empty tree returns before the cursor is changed, so nothing needs restoring.
            if (treeView1.Nodes.Count == 0) { return; }
            TreeNode node = new TreeNode();

            // The cursor in use is saved so the end of the method can put it back after the wait
            // cursor.
            Cursor currentCursor = System.Windows.Forms.Cursor.Current;
            System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.WaitCursor;

            // The condition reduces to !(MazuPolozkuBezSelect &&
            // boolZobrazujVcetnePolozekRozpoctu) || BylaZmenaZobrazeniPR. Building parts are
            // reloaded from the root in every case except when MazuPolozkuBezSelect and the switch
            // to budget items are both true, and a display change flag forces the reload even
            // then. Example: true, true, false skips the reload.
            if (!(MazuPolozkuBezSelect && (!MazuPolozkuBezSelect || boolZobrazujVcetnePolozekRozpoctu)) || BylaZmenaZobrazeniPR)
                NactiStavebniDilyPrepnutiStrom(treeView1.Nodes[0]);

            // The tooltip follows the mode. With budget items it also depends on the
            // FiltCerpKCerpani filter and picks the drawn-only text or the all-items text. Without
            // budget items it shows the protocol-only text.
            if (boolZobrazujVcetnePolozekRozpoctu)
            {
                if (_hlavni.FiltCerpKCerpani)
                {
                    toolTipZobrazovatPolRozp = StringResource.GetString("strZobrazPolozkyCerp");
                }
                else
                {
                    toolTipZobrazovatPolRozp = StringResource.GetString("strZobrazPolozkyVse");
                }
            }
            else
            {
                toolTipZobrazovatPolRozp = StringResource.GetString("strZobrazPolozkyZP");
            }

            // The synchronized list is rebuilt only when the first tab of the main tab control is
            // selected.
            if (_hlavni.TabControlHlavni.SelectedIndex == 0)
            {
                NastavSynchroData();
            }
            System.Windows.Forms.Cursor.Current = currentCursor;
        }
        /// <summary>
        /// Re-applies the current display mode to one node through the two-argument overload.
        /// Hidden budget items re-apply the protocol-only view, and shown items re-apply the full
        /// view only when FiltCerpKCerpani is set. Otherwise the node is left as it is.
        /// </summary>
        public void ZajistiCistkuStromuJeLiPotreba(TreeNode tn)
        {
                if (!_boolZobrazovatPolozkyRozpoctuVeStromu)
                    this.PrepnoutZobrazeniStromu(false, tn);
                else if(_hlavni.FiltCerpKCerpani) PrepnoutZobrazeniStromu(true, tn);
        }

        /// <summary>
        /// Recursively reloads the loaded subtrees where budget items must appear. bylUzZP is
        /// passed by value, so it marks only the descendants of a protocol node and not its
        /// siblings. Nodes whose boolNacteno is false are skipped, because their first expand loads
        /// them anyway.
        /// </summary>
        private void RekurziZobrazPR(TreeNode uzel, bool bylUzZP)
        {
            NODEDATA uzelDat = uzel.Tag as NODEDATA;
            if (uzelDat != null && uzelDat.boolNacteno)
            {
                if (uzelDat.TypDatUzlu == TYP_UZLU.DODATEK_ZP) bylUzZP = true;
                if ((_hlavni._ZobrazovatSD && uzelDat.TypDatUzlu == TYP_UZLU.POLOZKA_ROZP && !ZobrazeniBezSD)
                    || (!_hlavni._ZobrazovatSD && bylUzZP && !ZobrazeniBezSD))
                {
                    // The node is reset to unloaded with one placeholder and refilled by MyExpand.
                    // Its earlier expanded state is saved first, so a node that was collapsed is
                    // collapsed again afterwards.
                    bool boolJeExpandnuty = uzel.IsExpanded;
                    uzel.Nodes.Clear();
                    uzelDat.boolNacteno = false;
                    uzel.Nodes.Add(new TreeNode());
                    MyExpand(uzel);
                    if (!boolJeExpandnuty)
                        uzel.Collapse();
                    // The new building part and protocol item children are expanded one level too,
                    // so their own children exist for the display switch.
                    foreach (TreeNode tn in uzel.Nodes)
                    {
                        NODEDATA nd = tn.Tag as NODEDATA;
                        if (nd.TypDatUzlu == TYP_UZLU.STAVEBNI_DIL || nd.TypDatUzlu == TYP_UZLU.POLOZKA_ZP)
                        {
                            MyExpand(tn);
                        }
                    }
                }
                else
                {
                    // A node that does not match passes the inherited protocol flag down to each
                    // of its children.
                    foreach (TreeNode tn in uzel.Nodes)
                    {
                        RekurziZobrazPR(tn, bylUzZP);
                    }
                }
            }
        }

        /// <summary>
        /// Strips building part nodes so that items hang without them. Under a loaded building part
        /// or protocol item, child building parts are removed, and a building part left with no
        /// children is removed itself. An unloaded building part is removed outright, and other
        /// node types are only walked through.
        /// </summary>
        private void RekurziSkryjPR(TreeNode uzel)
        {
            if (uzel != null && uzel.Tag is NODEDATA)
            {
                NODEDATA ndNode = uzel.Tag as NODEDATA;
                if (ndNode.TypDatUzlu == TYP_UZLU.STAVEBNI_DIL || ndNode.TypDatUzlu == TYP_UZLU.POLOZKA_ZP)
                {
                    int num = uzel.Nodes.Count;
                    if (ndNode.boolNacteno)
                    {
                        // The loop runs backwards because RemoveAt shifts the later indexes. With
                        // three children, removing index 2 leaves indexes 1 and 0 still valid.
                        for (int i = num; i > 0; i--)
                        {
                            NODEDATA nd = uzel.Nodes[i - 1].Tag as NODEDATA;
                            if (nd != null)
                            {
                                if (nd.TypDatUzlu == TYP_UZLU.STAVEBNI_DIL)
                                    uzel.Nodes.RemoveAt(i - 1);
                            }
                        }
                        // The check comes after the removals, so a building part holding only
                        // building parts also disappears.
                        if (ndNode.TypDatUzlu == TYP_UZLU.STAVEBNI_DIL && uzel.Nodes.Count == 0)
                            uzel.Remove();
                    }
                    else
                        if (ndNode.TypDatUzlu == TYP_UZLU.STAVEBNI_DIL) 
                        uzel.Remove();
                }
                else
                {
                    // This loop also runs backwards, because the recursive call can remove the
                    // child it was given.
                    int num = uzel.Nodes.Count;
                    for (int i = num; i > 0; i--)
                    {
                        RekurziSkryjPR(uzel.Nodes[i - 1]);
                    }

                }

            }
        }
        /// <summary>
        /// A right click does not select a node by itself, so the node under the mouse is selected
        /// first. The menu is then built for that node and shown only when the generator returns
        /// one.
        /// </summary>
        private void treeView1_MouseDown(object sender, MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Right)
            {
                // Select the node at the mouse position.

                treeView1.SelectedNode = treeView1.GetNodeAt(e.X, e.Y);

                if (treeView1.SelectedNode != null)
                {
                    ContextMenuStrip cm = ContextMenuGenerator(treeView1.SelectedNode);
                    if (cm != null)
                    {
                        cm.Show(this, new Point(e.X, e.Y));
                    }
                }

            }
        }

        /// <summary>
        /// Returns a menu built by node type, or null when the type has no actions or the user
        /// lacks write rights (PravoZapisu). Actions the current state forbids are still added but
        /// disabled, so the user can see them.
        /// </summary>
        private ContextMenuStrip ContextMenuGenerator(TreeNode treeNode)
        {
            if (treeNode == null) return null;
            ContextMenuStrip contextMenu = null;
            NODEDATA nd = treeNode.Tag as NODEDATA;
            // A new image list is made on each call. Index 0 is used by the create entries and
            // index 1 by the delete entries of protocols and items.
            ImageList icons = new ImageList();
			icons.Images.Add(AspeClient.modulRealizace.Properties.Resources.aspe_ikony_11);
            icons.Images.Add(AspeClient.modulRealizace.Properties.Resources.aspe_ikony_13);

            switch (nd.TypDatUzlu)
            {
                // On an object node, protocol creation is enabled only when no protocol lies above
                // the node and the object's stage (etapa) allows protocols under it.
                case TYP_UZLU.OBJEKT:
                    contextMenu = new ContextMenuStrip();

                    if (AspeClient.modulAspe.GlobalObj.PravoZapisu)
                    {
                        ToolStripMenuItem aplikovat = new ToolStripMenuItem(StringResource.VratString("strCreateDeclaratoryProtocol"), icons.Images[0], new System.EventHandler(this.OnEventZalozitProtokol));
                        IEtapa etapa = _var.VratEtapu(nd.KodRStrom, nd.KodRStromPredchudce);
                        if (!UzelMaNadSebouZjistovaciProtokol(treeNode) && etapa.LzePodObjektZalozitZjistovaciProtokol())
                        {
                            aplikovat.Enabled = AspeClient.modulAspe.GlobalObj.PravoZapisu;
                        }
                        else
                        {
                            aplikovat.Enabled = false;
                        }
                        ImodulRealizace modulRealizace = null;
                        modulRealizace = SdileneObjekty.ModulASPESpravce.VratModulRealizace();
                        // When the variant tracks protocol state, the REAL_NESCHV_ZP_edit role in
                        // the configured mode is also needed. This check can only disable the
                        // entry, never enable it.
                        if (modulRealizace.zobrazitStavZP((int)dsTreeCache.Tables["Varianta"].Rows[0]["kod"]))
                        {
                            if (!(SdileneObjekty.ModulASPESpravce as ISecurity).RoleAktualnihoUzivateleObsahuje("REAL_NESCHV_ZP_edit",
                                    SdileneObjekty.GetAppConfigSettings("rezim")))
                            {
                                aplikovat.Enabled = false;
                            }
                        }
                      
                        contextMenu.Items.Add(aplikovat);
                    }
                    break;
                // On a protocol node the menu needs write rights and a protocol control that is
                // not fictitious. It offers create, delete and, in TELDAREL mode, approval.
                case TYP_UZLU.DODATEK_ZP:
                    if (AspeClient.modulAspe.GlobalObj.PravoZapisu && !this.ucZjistovaciProkol._boolJeFiktivni)
                    {
                        contextMenu = new ContextMenuStrip();
                        // Returning here drops the menu just created, so no menu is shown.
                        if (this.ucZjistovaciProkol == null || this.ucZjistovaciProkol._zjiPr == null) return null;
                        ToolStripMenuItem aplikovat = new ToolStripMenuItem(StringResource.VratString("strCreateDeclaratoryProtocol"), icons.Images[0], new System.EventHandler(this.OnEventZalozitProtokol));

                        // A protocol node at the root has no parent whose stage could be looked
                        // up, so no menu is built.
                        if (treeNode.Parent == null) return null;
                        NODEDATA parentNd = treeNode.Parent.Tag as NODEDATA;
                        //zjistime etapu ciloveho uzlu
                        IEtapa etapa = _var.VratEtapu(parentNd.KodRStrom, parentNd.KodRStromPredchudce);
                        if (etapa.LzePodObjektZalozitZjistovaciProtokol()&&!this.ucZjistovaciProkol._boolJeFiktivni)
                        {
                            aplikovat.Enabled = AspeClient.modulAspe.GlobalObj.PravoZapisu && !this.ucZjistovaciProkol._boolJeFiktivni;
                        }
                        else
                        {
                            aplikovat.Enabled = false;
                        }
                        ImodulRealizace modulRealizace = null;
                        modulRealizace = SdileneObjekty.ModulASPESpravce.VratModulRealizace();
                        if (modulRealizace.zobrazitStavZP((int)dsTreeCache.Tables["Varianta"].Rows[0]["kod"]))
                        {
                            if (!(SdileneObjekty.ModulASPESpravce as ISecurity).RoleAktualnihoUzivateleObsahuje("REAL_NESCHV_ZP_edit",
                                    SdileneObjekty.GetAppConfigSettings("rezim"))) aplikovat.Enabled = false;
                        }
                        ToolStripMenuItem smazat = new ToolStripMenuItem(StringResource.VratString("strDeleteDeclaratoryProtocol"), icons.Images[1], new System.EventHandler(this.OnEventSmazatProtokol));
                        smazat.Enabled = true;
                        // Delete is blocked for a non-fictitious protocol whose first detail row
                        // links it to an invoice (k_faktura) or an association (k_ZP_sdruzeni),
                        // meaning any value above zero.
                        if (!nd.boolJeFiktivni && (Convert.ToInt32(ucZjistovaciProkol._dsUdaje.Tables[0].Rows[0]["k_faktura"]) > 0 ||
                                   Convert.ToInt32(ucZjistovaciProkol._dsUdaje.Tables[0].Rows[0]["k_ZP_sdruzeni"]) > 0))
                        {
                            smazat.Enabled = false;
                        }
                        else
                        {
                            // Delete is also blocked when the closing date is on or after the
                            // issue date. Example: closing on the 31st and issue on the 15th of
                            // the same month disables it, while an issue in the next month goes on
                            // to the state checks.
                            if(ucZjistovaciProkol.dat_uzaverky.Date >= Convert.ToDateTime(ucZjistovaciProkol._dsUdaje.Tables[0].Rows[0]["vystaveni"]).Date)
                            {
                                smazat.Enabled = false;
                            }
                            else
                            {
                                if (modulRealizace.zobrazitStavZP
                                    ((int)dsTreeCache.Tables["Varianta"].Rows[0]["kod"]))
                                {
                                    // State code 1 always blocks deletion. Code 2 needs
                                    // REAL_SCHVAL_ZP_del, codes 0 and 3 need REAL_NESCHV_ZP_del,
                                    // and any other code leaves delete enabled.
                                    switch (ucZjistovaciProkol.udaje_ZjistovaciProtokol_Udaje1.KodStavu)
                                    {
                                        case 1: smazat.Enabled = false; break;
                                        case 2: { if (!(SdileneObjekty.ModulASPESpravce as ISecurity).RoleAktualnihoUzivateleObsahuje("REAL_SCHVAL_ZP_del",
                                                SdileneObjekty.GetAppConfigSettings("rezim"))) smazat.Enabled = false; break; }
                                        case 0:
                                        case 3: { if (!(SdileneObjekty.ModulASPESpravce as ISecurity).RoleAktualnihoUzivateleObsahuje("REAL_NESCHV_ZP_del",
                                                SdileneObjekty.GetAppConfigSettings("rezim"))) smazat.Enabled = false; break; }
                                    }
                                }
                            }
                        }
                        contextMenu.Items.Add(aplikovat);
                        contextMenu.Items.Add(smazat);

                        // The approval entry starts disabled. It is enabled with write rights only
                        // for users with the REAL_SCHVAL_ZP role, and only when the cached
                        // protocol row is not yet approved.
                        if (SdileneObjekty.ModulASPESpravce.TELDAREL)
                        {
                            ToolStripMenuItem schvalit = new ToolStripMenuItem(StringResource.VratString("strSchvaleniZP"), null, new System.EventHandler(OnSchvaleniZP));
                            schvalit.Enabled = false;
                            ISecurity _iSecurity = SdileneObjekty.ModulASPESpravce as ISecurity;
                            // The selected node is kept in tnSelect, and its kod is the key looked
                            // up in the protocol cache.
                            tnSelect = this.treeView1.SelectedNode;
                            if (_iSecurity != null && _iSecurity.RoleAktualnihoUzivateleObsahuje("REAL_SCHVAL_ZP",
                                    System.Configuration.ConfigurationSettings.AppSettings["rezim"]))

                            {
                                // A null teldarel_schvaleno means no approval decision exists yet, so
                                // approval is offered just as for an unapproved protocol.
                                if (dtCacheZjistovaciProtokoly.Rows.Find(((NODEDATA)tnSelect.Tag).kod)
                                    ["teldarel_schvaleno"] != DBNull.Value)
                                {
                                    if (!(bool)dtCacheZjistovaciProtokoly.Rows.Find(((NODEDATA)tnSelect.Tag).kod)["teldarel_schvaleno"])
                                        schvalit.Enabled = AspeClient.modulAspe.GlobalObj.PravoZapisu;
                                }
                                else
                                {
                                    schvalit.Enabled = AspeClient.modulAspe.GlobalObj.PravoZapisu;
                                }
                            }
                            contextMenu.Items.Add(schvalit);
                        }
                        
                    }
                    break;
                // The delete rule for a protocol item reads the item control ucPolozkaZP. If that
                // control does not exist yet, it is filled first by a simulated selection.
                case TYP_UZLU.POLOZKA_ZP:

                   
                    if (AspeClient.modulAspe.GlobalObj.PravoZapisu)
                    {
                        if (this.ucPolozkaZP != null)
                        {
                            contextMenu = new ContextMenuStrip();
                            ToolStripMenuItem smazat = new ToolStripMenuItem(StringResource.VratString("strSmazatCerpanouPol"), icons.Images[1], new System.EventHandler(this.OnEventSmazatPolozkuZP));
                            // Enabled with write rights when closing is not enforced or the
                            // closing date is strictly before the issue date, and the item has no
                            // invoice or association. Example: enforced closing with both dates
                            // equal disables it.
                            smazat.Enabled = AspeClient.modulAspe.GlobalObj.PravoZapisu && ((ucPolozkaZP.uzavirat_cerpani && ucPolozkaZP.dat_uzaverky.Date < ucPolozkaZP.VystaveniZP.Date || !ucPolozkaZP.uzavirat_cerpani)   && ucPolozkaZP.k_faktura<1 && ucPolozkaZP.k_ZP_sdruzeni<1);
                            contextMenu.Items.Add(smazat);
                      }
                      else
                      {
                          // The flag stays set only for the synthetic AfterSelect call that loads
                          // the item control. It is cleared straight afterwards.
                          PotrebujiNacistPolozkuZP = true;
                          TreeViewEventArgs tve = new TreeViewEventArgs(treeNode);
                          treeView1_AfterSelect(null, tve);
                          PotrebujiNacistPolozkuZP = false;

                          contextMenu = new ContextMenuStrip();
                          ToolStripMenuItem smazat = new ToolStripMenuItem(StringResource.VratString("strSmazatCerpanouPol"), icons.Images[1], new System.EventHandler(this.OnEventSmazatPolozkuZP));
                          smazat.Enabled = AspeClient.modulAspe.GlobalObj.PravoZapisu && ((ucPolozkaZP.uzavirat_cerpani && ucPolozkaZP.dat_uzaverky.Date < ucPolozkaZP.VystaveniZP.Date || !ucPolozkaZP.uzavirat_cerpani) && ucPolozkaZP.k_faktura < 1 && ucPolozkaZP.k_ZP_sdruzeni < 1);
                          contextMenu.Items.Add(smazat);

                      }
                    }
                    break;
                // The valorization branch offers only the creation of a valorization protocol.
                case TYP_UZLU.VALORIZACE:
                    if (AspeClient.modulAspe.GlobalObj.PravoZapisu)
                    {
                        contextMenu = new ContextMenuStrip();
                        ToolStripMenuItem aplikovat = new ToolStripMenuItem(StringResource.VratString("strZalozValZP"), icons.Images[0], new System.EventHandler(this.OnEventZalozitValorizacniZProtokol));
                        aplikovat.Enabled = AspeClient.modulAspe.GlobalObj.PravoZapisu;
                        contextMenu.Items.Add(aplikovat);
                    }
                    break;
                // A valorization protocol offers create and delete. Delete uses the same handler
                // as an ordinary protocol.
                case TYP_UZLU.VALORIZACNI_ZPROTOKOL:
                    if (AspeClient.modulAspe.GlobalObj.PravoZapisu)
                    {
                        contextMenu = new ContextMenuStrip();
                        ToolStripMenuItem aplikovat = new ToolStripMenuItem(StringResource.VratString("strZalozValZP"), icons.Images[0], new System.EventHandler(this.OnEventZalozitValorizacniZProtokol));
                        aplikovat.Enabled = AspeClient.modulAspe.GlobalObj.PravoZapisu;
                        ToolStripMenuItem smazat = new ToolStripMenuItem(StringResource.VratString("strMayaniValorYP"), icons.Images[0], new System.EventHandler(this.OnEventSmazatProtokol));
                        smazat.Enabled = AspeClient.modulAspe.GlobalObj.PravoZapisu || ucZjistovaciProkol.uzavirat_cerpani && ucZjistovaciProkol.dat_uzaverky.Date >= Convert.ToDateTime(ucZjistovaciProkol._dsUdaje.Tables[0].Rows[0]["vystaveni"]).Date;
                        contextMenu.Items.Add(aplikovat);
                        contextMenu.Items.Add(smazat);
                    }
                    else break;
                    break;
                // Every other node type, such as the root, building parts and budget items, gets
                // no menu.
                default:
                    return null;
            }
            return contextMenu;
        }

        /// <summary>
        /// Collapsing discards the loaded children and adds an empty placeholder. The expand glyph
        /// stays, and the next expand reloads through MyExpand.
        /// </summary>
        private void treeView1_AfterCollapse(object sender, TreeViewEventArgs e)
        {
            TreeNode node = e.Node;
            int KodZPNadSD = this.vratKodNadrizenehoZP(node);
            e.Node.Nodes.Clear();
            e.Node.Nodes.Add("");
            if (KodZPNadSD != -1 && (((NODEDATA)node.Tag).TypDatUzlu == TYP_UZLU.POLOZKA_ROZP || ((NODEDATA)node.Tag).TypDatUzlu == TYP_UZLU.OBJEKT))
            {

            }
            // neprovadetNastaveniSynchroGrid lets callers collapse nodes without rebuilding the
            // synchronized list.
            if (_hlavni.TabControlHlavni.SelectedIndex == 0 && !neprovadetNastaveniSynchroGrid)
            {
                NastavSynchroData();
            }


        }

        /// <summary>
        /// Each expand refills the node through MyExpand, which replaces the placeholder left by a
        /// collapse.
        /// </summary>
        private void treeView1_AfterExpand(object sender, TreeViewEventArgs e)
        {

            TreeNode node = e.Node;
            int KodZPNadSD = this.vratKodNadrizenehoZP(node);
            if ((((NODEDATA)node.Tag).TypDatUzlu == TYP_UZLU.POLOZKA_ROZP || ((NODEDATA)node.Tag).TypDatUzlu == TYP_UZLU.OBJEKT) && !nepridavatDoExpand && KodZPNadSD != -1)
            {

            }
            MyExpand(node);
            if (_hlavni.TabControlHlavni.SelectedIndex == 0 && !neprovadetNastaveniSynchroGrid)
            {
                // Keyboard expansion and bulk expansion from the synchronized list skip the
                // refresh, so it does not run once per node.
                if (!expandingByKey && ucSynchroSeznam != null && !ucSynchroSeznam.expandujuHromadne)NastavSynchroData();
            }
            
        }

        /// <summary>
        /// Adds a valorization branch under the root when the first row's typ_valorizace is 1, and
        /// sets JeVetevValorizace to match. Any failure reading that row counts as no branch. A
        /// null dataset leaves the flag unchanged.
        /// </summary>
        private void NactiVetevValorizace(TreeNode uzel)
        {
            NODEDATA nodeData = (NODEDATA)uzel.Tag;
            DataSet ds = GlobalObj.modulAspeI.VratTypValorizaci(nodeData.kod);
            if (ds != null)
            {
                try
                {
                    if(Convert.ToInt32(ds.Tables[0].Rows[0]["typ_valorizace"]) == 1)
                    {
                        JeVetevValorizace = true;
                            NODEDATA nd = null;
                            TreeNode tn = new TreeNode(StringResource.GetString("strValor"));
                        
                            // The branch takes -1000 as both its code and its KodRStrom. Its
                            // predecessor is the root's KodRStrom, which MyExpand later passes to
                            // VratValorizacniProtokoly.
                            nd = new NODEDATA(TYP_UZLU.VALORIZACE,-1000);
                            nd.KodRStrom = -1000;
                            nd.KodRStromPredchudce = nodeData.KodRStrom;
                            tn.Tag = nd;
                            tn.NodeFont = this._BoldFont;
                            uzel.Nodes.Add(tn);
                            PriradIkonu(tn, TYP_UZLU.TENDER);
                            DataSet dsWC = GlobalObj.modulAspeI.VratValorizacniProtokoly(nd.KodRStromPredchudce);
                            // A placeholder child is added only when protocols exist, so an empty
                            // branch shows no expand glyph.
                            if (dsWC != null && dsWC.Tables.Count != 0 && dsWC.Tables[0].Rows.Count != 0)
                            {
                                tn.Nodes.Add(new TreeNode());
                            }
                    }else
                    {
                        JeVetevValorizace = false;
                    }
                }
                catch
                {
                    JeVetevValorizace = false;
                    
                }
            }          
                
        }

        /// <summary>
        /// Rebuilds the valorization branch with one node per protocol row. Each label is the
        /// trimmed znacka followed by a date in parentheses.
        /// </summary>
        private void NactiZPValorizace(TreeNode uzel)
        {
            uzel.Nodes.Clear();
            NODEDATA nodeData = (NODEDATA)uzel.Tag;
            DataSet dsZPr = GlobalObj.modulAspeI.VratValorizacniProtokoly(nodeData.KodRStromPredchudce);
            if (dsZPr != null)
            {
                foreach (DataRow dr in dsZPr.Tables[0].Rows)
                {
                    NODEDATA nd = null;
                    TreeNode tn;
                    int kod = GlobalObj.VratJakoIntIDBnull(dr["kod"]);
                    DateTime dtDatum = Convert.ToDateTime(dr["vystaveni"]);
                    // datum_valor_vyprac overrides the issue date only when the column holds a
                    // real DateTime, so a DBNull keeps vystaveni.
                    if (dr["datum_valor_vyprac"] is DateTime)
                    {
                        dtDatum = Convert.ToDateTime(dr["datum_valor_vyprac"]);
                    }
                    // The day is not padded and the month is padded to two digits. Day 5 and month
                    // 3 become "5.03." before the year.
                    string datum = dtDatum.Day + "." + (dtDatum.Month < 10 ? "0" + dtDatum.Month.ToString() : dtDatum.Month.ToString()) + "." + dtDatum.Year;

                    tn = new TreeNode(dr["znacka"].ToString().Trim() + " ( " + datum + " ) ");

                    // Valorization protocol nodes get KodRStrom 0 and predecessor -1, not the
                    // values of the tree they came from.
                    nd = new NODEDATA(TYP_UZLU.VALORIZACNI_ZPROTOKOL, GlobalObj.VratJakoIntIDBnull(dr["kod"]));
                    nd.KodRStrom = 0;
                    nd.KodRStromPredchudce = -1;
                    tn.Tag = nd; 
                    tn.NodeFont = this._NormalFont;
                    // With the FiltCerpCerpane filter, a node is added only when
                    // testNaCerpanePolozky finds drawn successors for it.
                    if (_hlavni.FiltCerpCerpane)
                    {
                        if (testNaCerpanePolozky(tn)) uzel.Nodes.Add(tn);
                        else uzel.Nodes.Remove(tn);
                    }else uzel.Nodes.Add(tn);
                    PriradIkonu(tn, TYP_UZLU.DODATEK_ZP);
                    // Rows are imported into the protocol cache only once. Later lookups by kod,
                    // such as the approval check, then find valorization protocols too.
                    if (dtCacheZjistovaciProtokoly.Rows.Find(kod) == null)
                    {
                        dtCacheZjistovaciProtokoly.ImportRow(dr);
                    }
                }
            }
        }

        /// <summary>
        /// Central lazy loader that fills a node's children according to its type. Root, object and
        /// protocol nodes query DataDoStromu. Table 0 of that result goes to NactiObjekty, table 1
        /// goes to NactiStavebniDily, and each row of table 2 becomes a protocol node.
        /// </summary>
        private void MyExpand(TreeNode uzel)
        {
            int kodUzivatele = SdileneObjekty.ModulASPESpravce.KodAktualnihoUzivatele;
            NODEDATA nodeData = (NODEDATA)uzel.Tag;
            NODEDATA nd = null;
            // The flag is reset on every call and set again only when an object node has a
            // protocol above it.
            UzelManadSebouZP = false;

            TreeNode tn;
            TYP_UZLU ParentTyp = nodeData.TypDatUzlu;
            DataSet ds = new DataSet();

            if (ParentTyp == TYP_UZLU.KOREN || ParentTyp == TYP_UZLU.OBJEKT || ParentTyp == TYP_UZLU.DODATEK_ZP)
            {
                ds = GlobalObj.modulAspeI.DataDoStromu(nodeData.kod, nodeData.TypDatUzlu, KODY_STROMU.STROM_CERPANI, kodUzivatele, 3);
                // A missing result collapses the node and returns before BeginUpdate, so no update
                // is left open.
                if (ds == null || ds.Tables.Count == 0)
                {
                    uzel.Collapse();
                    return;
                }

            }
            if (ParentTyp == TYP_UZLU.VALORIZACE)
            {
                // The branch is cleared before the query, so it stays empty when the query finds
                // no protocols.
                uzel.Nodes.Clear();
                ds = GlobalObj.modulAspeI.VratValorizacniProtokoly(nodeData.KodRStromPredchudce);
                if (ds == null || ds.Tables.Count == 0 || ds.Tables[0].Rows.Count == 0)
                {
                    return;
                }
            }

            // Valorization protocols have no children, so expanding one just collapses it.
            if (ParentTyp == TYP_UZLU.VALORIZACNI_ZPROTOKOL)
            {
                uzel.Collapse();
                return;
            }

            // Redraw is suspended while nodes are built. EndUpdate at the end runs only when
            // expandingByKey is not set.
            this.treeView1.BeginUpdate();
          
            switch (ParentTyp)
            {
                // Pokud byl expandovaný kořen stromu (zakázky), lze rozbalit první dva poduzly - objekt a bezobjektové ZP.
                case TYP_UZLU.KOREN:
                    // The valorization branch is loaded before the objects, so it comes first
                    // under the root.
                    uzel.Nodes.Clear();
                    nodeData.boolNacteno = true;
                    NactiVetevValorizace(uzel);
                    NactiObjekty(ds, 0, uzel, _BoldFont);

                    break;
                // Building parts or budget items are loaded under an object only when a protocol
                // lies above it. In ZobrazeniBezSD mode, or with building parts hidden,
                // VratDataProExpand loads the items directly.
                case TYP_UZLU.OBJEKT:
                    uzel.Nodes.Clear();
                    nodeData.boolNacteno = true;
                    if (ds.Tables[0].Rows.Count > 0)
                    {
                        if (UzelMaNadSebouZjistovaciProtokol(uzel))
                        {
                            UzelManadSebouZP = true;
                            if(this.ZobrazeniBezSD) VratDataProExpand(uzel);
                            else
                            if (_hlavni._ZobrazovatSD)
                            {

                                NactiStavebniDily(ds, 1, uzel, this._NormalFont);
                            }
                            else VratDataProExpand(uzel);
                        }
                    }
                    
                    if (ds.Tables[1].Rows.Count > 0)
                    {
                        if (UzelMaNadSebouZjistovaciProtokol(uzel))
                        {
                            UzelManadSebouZP = true;
                            if (this.ZobrazeniBezSD) VratDataProExpand(uzel);
                            else
                            if (_hlavni._ZobrazovatSD)
                            {
                                NactiStavebniDily(ds, 1, uzel, this._NormalFont);
                            }
                            else VratDataProExpand(uzel);
                        }
                    }
                    // Each protocol row becomes a node with a placeholder and a cache row, created
                    // on first sight with both loaded flags false. When table 2 is empty, table 0
                    // is loaded as sub-objects instead.
                    if (ds.Tables[2].Rows.Count > 0)
                    {

                        foreach (DataRow dr in ds.Tables[2].Rows)
                        {
                            int kod = Convert.ToInt32(dr["kod"]);
                            tn = new TreeNode(dr["popis"].ToString());

 
                            nd = new NODEDATA(TYP_UZLU.DODATEK_ZP, kod);
                            nd.kod = kod;
                            tn.Tag = nd;
                            uzel.Nodes.Add(tn);
                            PriradIkonu(tn, TYP_UZLU.DODATEK_ZP);
                            tn.Nodes.Add(new TreeNode());

                            DataRow drWC = dtCacheZjistovaciProtokoly.Rows.Find(kod);
                            if (drWC == null)
                            {
                                drWC = dtCacheZjistovaciProtokoly.NewRow();
                                drWC["kod"] = kod;
                                drWC["znacka"] = GlobalObj.VratJakoTextIDBnull(dr["znacka"]);
                                drWC["nazev"] = "";
                                drWC["BylyNactenyPZ"] = false;
                                drWC["nactenoDetailne"] = false;
                                drWC["k_dodatek"] = dr["k_dodatek"];
                                drWC["zapocitatelne"] = dr["zapocitatelne"];
                                drWC["typ_dodatku"] = dr["typ_dodatku"];
                                drWC["vystaveni"] = dr["vystaveni"];
                                drWC["k_faktura"] = dr["k_faktura"];
                                drWC["k_ZP_sdruzeni"] = dr["k_ZP_sdruzeni"];
                                dtCacheZjistovaciProtokoly.Rows.Add(drWC);
                            }
                            DataRow ZP_nd = drWC;
  
                            IZjistovaciProtokol _iZjistovaciProkol = _ImodulAspe.OtevriZjistovaciProtokol(kod);
                            // The first time a protocol is seen, its drawn item codes are copied
                            // onto the matching rows of the budget item cache. BylyNactenyPZ is
                            // then set, so later expansions skip this step.
                            if (!(bool)ZP_nd["BylyNactenyPZ"])
                            {
                                DataSet dsAktZP = _iZjistovaciProkol.VratKodyCerpanychPolozek();
                                if (dsAktZP.Tables.Count > 0 && dsAktZP.Tables[0].Rows.Count > 0)
                                {
                                    foreach (DataRow aktZP_Row in dsAktZP.Tables[0].Rows)
                                    {
                                        // The lookup is a kod filter on the cache. Only the first
                                        // match is updated, and codes without a cached budget item
                                        // are ignored.
                                        DataRow[] dtr = this.dtCachePolozkyRozpoctu.Select("kod =" + aktZP_Row["k_polozka"].ToString());
                                        if (dtr.Length != 0)
                                        {
                                            dtr[0]["JePolZP"] = true;
                                            dtr[0]["kod_polozkyZP"] = aktZP_Row["kod"];
                                            dtr[0]["k_zjist_protokol"] = aktZP_Row["k_zjist_protokol"];
                                            dtr[0]["mnozstvi"] = aktZP_Row["mnozstvi"];
                                            dtr[0]["provedeno"] = aktZP_Row["provedeno"];
                                            dtr[0]["PodrizenaPatri"] = aktZP_Row["PodrizenaPatri"];
                                            dtr[0]["PodrizenaCerpana"] = aktZP_Row["PodrizenaCerpana"];
                                        }

                                    }
                                }
                                ZP_nd["BylyNactenyPZ"] = true;
                            }


                            
                            // In TELDAREL mode a protocol that is unapproved, or has no decision
                            // yet, is drawn red with a tooltip. An approved one is drawn black
                            // with the tooltip cleared.
                            if (SdileneObjekty.ModulASPESpravce.TELDAREL)
                            {
                                if (ZP_nd["teldarel_schvaleno"] == DBNull.Value || !(bool)ZP_nd["teldarel_schvaleno"])
                                {
                                    tn.ForeColor = System.Drawing.Color.Red;
                                    tn.ToolTipText = StringResource.GetString("strSPPneschvalenoZP");

                                }
                                else
                                {
                                    tn.ForeColor = System.Drawing.Color.Black;
                                    tn.ToolTipText = "";
                                }
                            }   
                      }
                    }
                    else
                        NactiObjekty(ds, 0, uzel, this._NormalFont);
                    break;

                case TYP_UZLU.VALORIZACE:
                    uzel.Nodes.Clear();
                    NactiZPValorizace(uzel);
                    break;
                case TYP_UZLU.VALORIZACNI_ZPROTOKOL:
                    uzel.Nodes.Clear();
                    break;
                case TYP_UZLU.STAVEBNI_DIL:
                case TYP_UZLU.POLOZKA_ROZP:
                case TYP_UZLU.POLOZKA_ZP:
                    VratDataProExpand(uzel);
                    break;
                case TYP_UZLU.DODATEK_ZP:
                    uzel.Nodes.Clear();
                    // A protocol's items are fetched when it is not loaded yet, or when its
                    // control asks for a refresh after a save while no display switch is in
                    // progress.
                    if (!nodeData.boolNacteno || ( !_BylaZmenaZobrazeniPR && ucZjistovaciProkol != null && ucZjistovaciProkol._RefreshPolozkyPoSave))
                    {
                        // In schedule mode (Harmonogram) only items within the protocol's period
                        // are fetched. VratObdobiZP returns the start at index 0 and the end at
                        // index 1.
                        if (_hlavni.Harmonogram)
                        {
                            IZjistovaciProtokol IzjistovaciProtokol;
                            IzjistovaciProtokol = IzjistovaciProtokol = _ImodulAspe.OtevriZjistovaciProtokol(nodeData.kod);
                            DateTime[] dts = IzjistovaciProtokol.VratObdobiZP();
                            DateTime datumOd = DateTime.Today;
                            DateTime datumDo = DateTime.Today;
                            datumOd = dts[0];
                            datumDo = dts[1];
                            dsAktZPExpand =_var.VratPolozkyRozpoctuZPHGM(nodeData.kod, datumOd, datumDo);
                            
                        }
                        else
                        {
                            dsAktZPExpand = _var.VratPolozkyRozpoctuZP(nodeData.kod);
                        }
                        // The fetched items in dsAktZPExpand are merged into the cache before any
                        // child nodes are built from it.
                        PridejPolozkyZPDoCache(uzel);
                        nodeData.boolNacteno = true;
                    }
                    // A protocol with sub-objects lists them first. Otherwise it loads building
                    // parts or items by the same rules as an object node, and records its own code
                    // in KodZPNadSD before loading building parts.
                    if (ds.Tables[0].Rows.Count > 0)
                    {
                        NactiObjekty(ds, 0, uzel, this._NormalFont);
                    }
                    else
                    {
                        if (this.ZobrazeniBezSD) VratDataProExpand(uzel);
                        else
                        if (_hlavni._ZobrazovatSD)
                        {

                            KodZPNadSD = (uzel.Tag as NODEDATA).kod;
                            NactiStavebniDily(ds, 1, uzel, this._NormalFont);
                        }
                        else
                        {
                            VratDataProExpand(uzel);
                        }
                    }
                    break;
                default:
                    break;
            }
            if (!expandingByKey) this.treeView1.EndUpdate();
        }

        /// <summary>
        /// Returns true when the module reports at least one drawing tree successor for the node's
        /// KodRStrom.
        /// </summary>
        private bool testNaCerpanePolozky(TreeNode tn)
        {
            NODEDATA nd = (NODEDATA)tn.Tag;
           int count = this._hlavni.modulRealizace.VratNaslednikyStromuCerpaniPodleKoduRStromu(nd.KodRStrom).Tables[0].Rows.Count;
           if (count > 0) return true;
            else return false;
        }
    }
}
