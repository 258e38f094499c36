/*
 * Builds the right-click menu for a node of the budget tree and handles its creation entries.
 * ContextMenuGenerator picks entries from the node's TYP_UZLU, the current variant's TypStav and
 * the write flag Var_pravo_zapisu. The helper methods each build one entry and return null when it
 * must not appear; the generator adds only non-null results. Each item in the create submenu
 * carries a TagMenu naming the parent node and the node type to create. When the user clicks such
 * an item, VytvorNovyItemVeStromu reads that Tag, calls ZalozNovouSUdanimTypu and then
 * SrovnejOkno. Whether an item is enabled depends on the permission fields pravoObjNew,
 * pravoSDaPRNew, pravoObjDel and pravoSDaPRDel, together with modulAspe.GlobalObj.PravoZapisu.
 */
using System;
using System.Data;
using System.Drawing;
using System.Text;
using System.Windows.Forms;
using AspeClient.SdileneCtrls.Harmonogramy;
using AspeSdilene.Enums;
using AspeServer.Interface;
using AspeClient.modulAspe;

namespace AspeClient.Rozpocet
{
    public partial class RozpocetStrom : QuareNia.SdileneCtrls.Harmonogramy.TreeViewACasOsa
    {

        #region ContextMenu

        /// <summary>
        /// Returns null for a missing node or an untagged node, and also for any TYP_UZLU not
        /// handled below. Otherwise it builds a new strip on every call, which may hold no items,
        /// for example a variant in a state that offers neither create nor save.
        /// </summary>
        private ContextMenuStrip ContextMenuGenerator(TreeNode treeNode)
        {
            if (treeNode == null || treeNode.Tag == null)
            {
                return null;
            }
            // The Tag is cast directly, so every tagged tree node is expected to carry a Uzel.
            Uzel uzel = (Uzel)treeNode.Tag;
            // State and write right are read once, so all entries built in one call agree on the
            // same values.
            Zakazky_VAR_typ_stav typStav = AktualniV.Varianta.TypStav;
            bool zapis = _modulRozpocetControlRef.Var_pravo_zapisu;
            ContextMenuStrip cms = null;
            ToolStripMenuItem tsmi = null;
            switch (uzel.TypUzlu)
            {
                case TYP_UZLU.Varianta:  //varianta

                    //CREATE
                    cms = new ContextMenuStrip();
                    tsmi = null;

                    // ContextMenuAkce returns null, so this add is skipped.
                    tsmi = ContextMenuAkce();
                    if (tsmi != null)
                    {
                        cms.Items.Add(tsmi);
                    }

                    // The create submenu is offered only in NEPRIJATA and PRIJATA states; ZAMEK
                    // and any other state get at most save, copy and remove.
                    if (typStav == Zakazky_VAR_typ_stav.NEPRIJATA || typStav == Zakazky_VAR_typ_stav.PRIJATA)
                    {
                        // Nodes whose Kod is -1 get no create submenu.
                        if (zapis && uzel.Kod != -1)
                        {
                            tsmi = null;
                            tsmi = ContextMenuNovy();
                            if (tsmi != null)
                            {
                                ToolStripMenuItem tsItem = new ToolStripMenuItem(AspeClient.StringResource.GetString("strObject"), null, this.VytvorNovyItemVeStromu);
                                // On the variant node the TagMenu source is the selected node
                                // itself, so the new object is created directly under the variant.
                                // The Tags here use SelectedNode rather than the treeNode
                                // argument.
                                tsItem.Tag = new TagMenu(this.SelectedNode, TYP_UZLU.Objekt);
                                tsItem.Enabled = pravoObjNew && modulAspe.GlobalObj.PravoZapisu;
                                tsmi.DropDownItems.Add(tsItem);
                                cms.Items.Add(tsmi);
                            }

                        }
                    }

                    //SAVE
                    tsmi = null;
                    tsmi = ContextMenuUlozit(typStav, zapis);
                    if (tsmi != null)
                    {
                        cms.Items.Add(tsmi);
                    }

                    break;
                case TYP_UZLU.Objekt: //objekt

                    //CREATE
                    cms = new ContextMenuStrip();
                    if (typStav == Zakazky_VAR_typ_stav.NEPRIJATA || typStav == Zakazky_VAR_typ_stav.PRIJATA)
                    {
                        if (zapis && uzel.Kod != -1)
                        {
                            tsmi = null;
                            tsmi = ContextMenuNovy();
                            if (tsmi != null)
                            {
                                // This item uses the OnZalozitNadobjekt handler and no Tag, so it
                                // never passes through VytvorNovyItemVeStromu.
                                ToolStripMenuItem tsItemStr = new ToolStripMenuItem(AspeClient.StringResource.GetString("strInsertObject"), null, this.OnZalozitNadobjekt);
                                tsmi.DropDownItems.Add(tsItemStr);

                                ToolStripMenuItem tsItem = new ToolStripMenuItem(AspeClient.StringResource.GetString("strObject"), null, this.VytvorNovyItemVeStromu);
                                // The source is the parent of the selected object, so this creates
                                // a sibling object. The next item uses the selected node instead
                                // and creates a child object.
                                tsItem.Tag = new TagMenu(this.SelectedNode.Parent, TYP_UZLU.Objekt);
                                tsItem.Enabled = pravoObjNew && modulAspe.GlobalObj.PravoZapisu;
                                tsmi.DropDownItems.Add(tsItem);

                                //*****************************
                                ToolStripMenuItem tsPodItem = new ToolStripMenuItem(AspeClient.StringResource.GetString("strPodObject"), null, this.VytvorNovyItemVeStromu);
                                tsPodItem.Tag = new TagMenu(this.SelectedNode, TYP_UZLU.Objekt);
                                tsPodItem.Enabled = pravoObjNew && modulAspe.GlobalObj.PravoZapisu;
                                tsmi.DropDownItems.Add(tsPodItem);
                                // The child-object entry is disabled when
                                // ExistujePodObjektemDodatek reports true for this node's
                                // KodRStrom.
                                if (uzel.TypUzlu == TYP_UZLU.Objekt && AktualniV.Varianta.IVar.ExistujePodObjektemDodatek(uzel.KodRStrom))
                                {
                                    tsPodItem.Enabled = false;
                                }

                                // The kind of this object's first existing child decides which
                                // children may be added. If the first child is an Objekt, only
                                // objects are offered. If it is a Stavebni_dil or a
                                // Rozpocetova_polozka, the child-object entry is disabled and
                                // building parts and items are offered instead. In a Ceníkové
                                // price variant, building parts and items are never offered here.
                                TYP_UZLU typNaslPrvku = AktualniV.Varianta.IVar.VratPouzityTypPrvnihoNaslednika(uzel.KodRStrom);
                                if (AktualniV.Varianta.IVar.TypCeny != TypCeny_Varianta.Ceníkové &&
                                    typNaslPrvku != TYP_UZLU.Objekt)
                                {
                                    if (typNaslPrvku == TYP_UZLU.Stavebni_dil || typNaslPrvku == TYP_UZLU.Rozpocetova_polozka)
                                    {
                                        tsPodItem.Enabled = false;
                                    }

                                    ToolStripMenuItem tsItemSD = new ToolStripMenuItem(AspeClient.StringResource.GetString("strBuildingPart"), null, this.VytvorNovyItemVeStromu);
                                    tsItemSD.Tag = new TagMenu(this.SelectedNode, TYP_UZLU.Stavebni_dil);
                                    tsItemSD.Enabled = pravoSDaPRNew && modulAspe.GlobalObj.PravoZapisu;
                                    tsmi.DropDownItems.Add(tsItemSD);

                                    ToolStripMenuItem tsItemPr = new ToolStripMenuItem(AspeClient.StringResource.GetString("strBudgetItem"), null, this.VytvorNovyItemVeStromu);
                                    tsItemPr.Tag = new TagMenu(this.SelectedNode, TYP_UZLU.Rozpocetova_polozka);
                                    tsmi.DropDownItems.Add(tsItemPr);
                                    // A plain budget item cannot be added in a PRIJATA variant. In
                                    // that state only the addition form of the next entry can be
                                    // enabled.
                                    tsItemPr.Enabled = pravoSDaPRNew && modulAspe.GlobalObj.PravoZapisu && !(typStav == Zakazky_VAR_typ_stav.PRIJATA);

                                    ToolStripMenuItem tsItemDproPr = new ToolStripMenuItem(AspeClient.StringResource.GetString("strBudgetItem_addition"), null, this.VytvorNovyItemVeStromu);
                                    // Unlike the plain item, its TagMenu receives two extra true
                                    // arguments. The item is enabled only while
                                    // JsouNeuzavreneDodatkyNadPolozkouRozpoctu reports true for
                                    // this node.
                                    tsItemDproPr.Tag = new TagMenu(this.SelectedNode, TYP_UZLU.Rozpocetova_polozka, true, true);
                                    tsmi.DropDownItems.Add(tsItemDproPr);
                                    tsItemDproPr.Enabled = pravoSDaPRNew && modulAspe.GlobalObj.PravoZapisu && AktualniV.Varianta.IVar.JsouNeuzavreneDodatkyNadPolozkouRozpoctu(((Uzel)treeNode.Tag).KodRStrom);

                                }
                                cms.Items.Add(tsmi);
                            }
                        }
                    }

                    //SAVE
                    tsmi = null;
                    tsmi = ContextMenuUlozit(typStav, zapis);
                    if (tsmi != null)
                    {
                        cms.Items.Add(tsmi);
                    }

                    //COPY
                    tsmi = null;
                    // ContextMenuKopie never returns null, so copy is always present on object,
                    // building-part and item nodes, whatever the state.
                    tsmi = ContextMenuKopie(uzel);
                    if (tsmi != null)
                    {
                        cms.Items.Add(tsmi);
                    }

                    //REMOVE
                    tsmi = null;
                    tsmi = ContextMenuOdstranit(typStav, uzel, zapis);
                    if (tsmi != null)
                    {
                        cms.Items.Add(tsmi);
                    }

                    break;
                case TYP_UZLU.Stavebni_dil: //stavebni dil

                    //CREATE
                    cms = new ContextMenuStrip();
                    if (typStav == Zakazky_VAR_typ_stav.NEPRIJATA || typStav == Zakazky_VAR_typ_stav.PRIJATA)
                    {
                        if (zapis && uzel.Kod != -1)
                        {
                            tsmi = null;
                            tsmi = ContextMenuNovy();
                            if (tsmi != null)
                            {
                                // Although its source is the selected building part,
                                // VytvorNovyItemVeStromu sends a building part created from a
                                // building part to SelectedNode.Parent, so the result is a sibling
                                // and not a child.
                                ToolStripMenuItem tsItemSD = new ToolStripMenuItem(AspeClient.StringResource.GetString("strBuildingPart"), null, this.VytvorNovyItemVeStromu);
                                tsItemSD.Tag = new TagMenu(this.SelectedNode, TYP_UZLU.Stavebni_dil);
                                tsItemSD.Enabled = pravoSDaPRNew && modulAspe.GlobalObj.PravoZapisu;
                                tsmi.DropDownItems.Add(tsItemSD);

                                // Budget items from this menu are created as children of the
                                // selected building part.
                                ToolStripMenuItem tsItemPr = new ToolStripMenuItem(AspeClient.StringResource.GetString("strBudgetItem"), null, this.VytvorNovyItemVeStromu);
                                tsItemPr.Tag = new TagMenu(this.SelectedNode, TYP_UZLU.Rozpocetova_polozka);
                                tsItemPr.Enabled = pravoSDaPRNew && modulAspe.GlobalObj.PravoZapisu;
                                tsmi.DropDownItems.Add(tsItemPr);

                                // This narrows the permission result already computed, so PRIJATA
                                // disables the plain item even when the rights allow it.
                                tsItemPr.Enabled = tsItemPr.Enabled && !(typStav == Zakazky_VAR_typ_stav.PRIJATA);

                                ToolStripMenuItem tsItemDproPr = new ToolStripMenuItem(AspeClient.StringResource.GetString("strBudgetItem_addition"), null, this.VytvorNovyItemVeStromu);
                                // The unclosed-addition check uses the KodRStrom of the selected
                                // building part, the same node the new item is placed under.
                                tsItemDproPr.Enabled = pravoSDaPRNew && modulAspe.GlobalObj.PravoZapisu && AktualniV.Varianta.IVar.JsouNeuzavreneDodatkyNadPolozkouRozpoctu(((Uzel)treeNode.Tag).KodRStrom);
                                tsItemDproPr.Tag = new TagMenu(this.SelectedNode, TYP_UZLU.Rozpocetova_polozka, true, true);
                                tsmi.DropDownItems.Add(tsItemDproPr);

                                cms.Items.Add(tsmi);


                            }
                        }
                    }

                    //SAVE
                    tsmi = null;
                    tsmi = ContextMenuUlozit(typStav, zapis);
                    if (tsmi != null)
                    {
                        cms.Items.Add(tsmi);
                    }

                    //COPY
                    tsmi = null;
                    tsmi = ContextMenuKopie(uzel);
                    if (tsmi != null)
                    {
                        cms.Items.Add(tsmi);
                    }

                    //REMOVE
                    tsmi = null;
                    tsmi = ContextMenuOdstranit(typStav, uzel, zapis);
                    if (tsmi != null)
                    {
                        cms.Items.Add(tsmi);
                    }

                    break;

                case TYP_UZLU.Rozpocetova_polozka: // rozpoctova polozka

                    //CREATE
                    cms = new ContextMenuStrip();

                    if (typStav == Zakazky_VAR_typ_stav.NEPRIJATA || typStav == Zakazky_VAR_typ_stav.PRIJATA)
                    {
                        if (zapis && uzel.Kod != -1)
                        {
                            tsmi = null;
                            tsmi = ContextMenuNovy();
                            // The parent's Tag is cast to Uzel, so an item node is expected to
                            // have a tagged parent. When that parent is itself a
                            // Rozpocetova_polozka, no create submenu is shown, so a follow-up item
                            // cannot get further follow-ups from this menu.
                            if (tsmi != null && ((Uzel)treeNode.Parent.Tag).TypUzlu != TYP_UZLU.Rozpocetova_polozka)
                            {
                                ToolStripMenuItem tsItemPr = new ToolStripMenuItem(AspeClient.StringResource.GetString("strBudgetItem"), null, this.VytvorNovyItemVeStromu);
                                // The source is the parent, so this creates a sibling item next to
                                // the selected one.
                                tsItemPr.Tag = new TagMenu(this.SelectedNode.Parent, TYP_UZLU.Rozpocetova_polozka);
                                tsItemPr.Enabled = pravoSDaPRNew && modulAspe.GlobalObj.PravoZapisu;
                                tsmi.DropDownItems.Add(tsItemPr);

                                tsItemPr.Enabled = tsItemPr.Enabled && !(typStav == Zakazky_VAR_typ_stav.PRIJATA);

                                ToolStripMenuItem tsItemDproPr = new ToolStripMenuItem(AspeClient.StringResource.GetString("strBudgetItem_addition"), null, this.VytvorNovyItemVeStromu);
                                // Although the new node goes under the parent, the addition check
                                // uses the KodRStrom of the selected item.
                                tsItemDproPr.Enabled = pravoSDaPRNew && modulAspe.GlobalObj.PravoZapisu && AktualniV.Varianta.IVar.JsouNeuzavreneDodatkyNadPolozkouRozpoctu(((Uzel)treeNode.Tag).KodRStrom);
                                tsItemDproPr.Tag = new TagMenu(this.SelectedNode.Parent, TYP_UZLU.Rozpocetova_polozka, true, true);
                                tsmi.DropDownItems.Add(tsItemDproPr);

                                ToolStripMenuItem tsItemNavPr = new ToolStripMenuItem(AspeClient.StringResource.GetString("strFollowUpBudgetItem"), null, this.VytvorNovyItemVeStromu);
                                // The source is the selected item itself, so the follow-up item
                                // becomes its child. That child's own menu then hides the create
                                // submenu, because of the parent check above.
                                tsItemNavPr.Tag = new TagMenu(this.SelectedNode, TYP_UZLU.Rozpocetova_polozka);
                                tsItemNavPr.Enabled = pravoSDaPRNew && modulAspe.GlobalObj.PravoZapisu;
                                tsmi.DropDownItems.Add(tsItemNavPr);

                                tsItemNavPr.Enabled = tsItemNavPr.Enabled && !(typStav == Zakazky_VAR_typ_stav.PRIJATA);

                                ToolStripMenuItem tsItemDproNavPr = new ToolStripMenuItem(AspeClient.StringResource.GetString("strFollowUpBudgetItem_addition"), null, this.VytvorNovyItemVeStromu);
                                tsItemDproNavPr.Tag = new TagMenu(this.SelectedNode, TYP_UZLU.Rozpocetova_polozka, true, true);
                                tsItemDproNavPr.Enabled = pravoSDaPRNew && modulAspe.GlobalObj.PravoZapisu && AktualniV.Varianta.IVar.JsouNeuzavreneDodatkyNadPolozkouRozpoctu(((Uzel)treeNode.Tag).KodRStrom);
                                tsmi.DropDownItems.Add(tsItemDproNavPr);

                                cms.Items.Add(tsmi);
                            }
                        }
                    }

                    //SAVE
                    tsmi = null;
                    tsmi = ContextMenuUlozit(typStav, zapis);
                    if (tsmi != null)
                    {
                        cms.Items.Add(tsmi);
                    }

                    //COPY
                    tsmi = null;
                    tsmi = ContextMenuKopie(uzel);
                    if (tsmi != null)
                    {
                        cms.Items.Add(tsmi);
                    }

                    //REMOVE
                    tsmi = null;
                    tsmi = ContextMenuOdstranit(typStav, uzel, zapis);
                    if (tsmi != null)
                    {
                        cms.Items.Add(tsmi);
                    }

                    break;
            }
            return cms;
        }

        /// <summary>
        /// Turns a clicked create entry into a call to ZalozNovouSUdanimTypu. It then realigns the
        /// window through SrovnejOkno on every path except a null sender.
        /// </summary>
        private void VytvorNovyItemVeStromu(object sender, EventArgs e)
        {
            if (sender == null)
            {
                return;
            }

            // Without a Tag, it falls back to a sibling of the selected node that has the same
            // node type as the selected node.
            if ((sender as ToolStripMenuItem).Tag == null)
            {
                ZalozNovouSUdanimTypu(this.SelectedNode.Parent, ((Uzel)this.SelectedNode.Tag).TypUzlu);
            }
            else
            {
                TagMenu prirazena = (TagMenu)(sender as ToolStripMenuItem).Tag;
                // An addition request always creates a TYP_UZLU.Dodatek under the source node,
                // whatever zakladanyTypUzlu was given.
                if (prirazena.dodatkem)
                {
                    ZalozNovouSUdanimTypu(prirazena.zdrojovyNode, TYP_UZLU.Dodatek);
                }
                else
                {
                    // Example: on a building-part node, the strBuildingPart item carries
                    // (SelectedNode, Stavebni_dil), so both types match. The new part goes under
                    // SelectedNode.Parent with the selected node's type. From an object node the
                    // source is an Objekt, so the else branch puts the part under that object.
                    if (prirazena.zdrojovyUzel.TypUzlu == TYP_UZLU.Stavebni_dil && prirazena.zakladanyTypUzlu == TYP_UZLU.Stavebni_dil)
                    {
                        ZalozNovouSUdanimTypu(this.SelectedNode.Parent, ((Uzel)this.SelectedNode.Tag).TypUzlu);
                    }
                    else
                    {
                        ZalozNovouSUdanimTypu(prirazena.zdrojovyNode, prirazena.zakladanyTypUzlu);
                    }
                }
            }

            _modulRozpocetControlRef.SrovnejOkno();

        }


        /// <summary>
        /// Contributes no entry; the generator's null check skips it.
        /// </summary>
        private ToolStripMenuItem ContextMenuAkce()
        {
            return null;
        }

        /// <summary>
        /// Each call creates a fresh ImageList holding one icon and reads it back at index 0. The
        /// submenu header depends only on GlobalObj.PravoZapisu; each child item applies its own
        /// permission checks.
        /// </summary>
        private ToolStripMenuItem ContextMenuNovy()
        {
            ImageList iml = new ImageList();
            iml.Images.Add((Image)AspeClient.Rozpocet.Properties.Resources.aspe_ikony_11);

            return new ToolStripMenuItem(AspeClient.StringResource.GetString("strCreate"), iml.Images[0]) { Enabled = modulAspe.GlobalObj.PravoZapisu };
        }

        /// <summary>
        /// Save is offered in NEPRIJATA, PRIJATA and also ZAMEK, where create is not. It needs the
        /// write flag, and it is withheld while any of JeAktualniSynchSeznam, JeAktualniSeznam or
        /// JeAktualniHarmonogram is true.
        /// </summary>
        private ToolStripMenuItem ContextMenuUlozit(Zakazky_VAR_typ_stav typStav, bool zapis)
        {
            if (typStav == Zakazky_VAR_typ_stav.NEPRIJATA || typStav == Zakazky_VAR_typ_stav.PRIJATA || typStav == Zakazky_VAR_typ_stav.ZAMEK)
            {
                if (zapis 
                    && !_modulRozpocetControlRef.JeAktualniSynchSeznam 
                    && !_modulRozpocetControlRef.JeAktualniSeznam 
                    && !_modulRozpocetControlRef.JeAktualniHarmonogram)
                {
                    ImageList iml = new ImageList();
                    iml.Images.Add((Image)AspeClient.Rozpocet.Properties.Resources.aspe_ikony_15_1);

                    return new ToolStripMenuItem(AspeClient.StringResource.GetString("strSave"), iml.Images[0], this.OnUlozitPolozkuStromu);
                }
            }
            return null;
        }

        /// <summary>
        /// Never null. The Uzel is stored in Tag so the Kopiruj handler receives the node to copy,
        /// and enabling depends only on GlobalObj.PravoZapisu.
        /// </summary>
        private ToolStripMenuItem ContextMenuKopie(Uzel uzel)
        {
            ImageList iml = new ImageList();
            iml.Images.Add((Image)AspeClient.Rozpocet.Properties.Resources.aspe_ikony_kopie);

            return new ToolStripMenuItem(AspeClient.StringResource.GetString("strCopy"), iml.Images[0], this.Kopiruj) { Tag = uzel, Enabled = modulAspe.GlobalObj.PravoZapisu };
        }

        /// <summary>
        /// Returns null without the write flag, and in any state other than NEPRIJATA or PRIJATA.
        /// In NEPRIJATA every node can be removed. In PRIJATA, objects and building parts can be
        /// removed, but a budget item only when the query below allows it.
        /// </summary>
        private ToolStripMenuItem ContextMenuOdstranit(Zakazky_VAR_typ_stav typStav, Uzel uzel, bool zapis)
        {
            if (!zapis)
            {
                return null;
            }
            bool odstranit = false;
            switch (typStav)
            {
                case Zakazky_VAR_typ_stav.NEPRIJATA:
                    odstranit = true;
                    break;
                case Zakazky_VAR_typ_stav.PRIJATA:
                    if (uzel.TypUzlu == TYP_UZLU.Rozpocetova_polozka)
                    {
                        // Takes the highest uzavren flag, cast to int, among rows joining this
                        // item (by Kod) to its r_dodatky row, counting only items that have a
                        // k_dodatek. An item outside any addition yields no matching rows, so MAX
                        // returns one row with NULL and removal stays off. A value of 0 means the
                        // addition is not closed, so removal is allowed; a 1 blocks it.
                        string sqlPrikaz = " select max(cast(rd.uzavren as int)) as uzavren from r_polozky rp " +
                                        " left join r_polozky_dod rpd on rpd.k_polozka = rp.kod " +
                                        " inner join r_dodatky rd on rd.kod = rp.k_dodatek " +
                                        " where rp.kod = " + uzel.Kod + " AND rp.k_dodatek is not null ";
                        DataSet odpoved = AktualniV.Varianta.IVar.ProvedPrikazVracejiciData(sqlPrikaz);
                        // The direct (int) cast expects the database to return the cast MAX as a
                        // 32-bit integer. Tables[0].Rows[0] relies on an aggregate query always
                        // returning exactly one row.
                        if (odpoved.Tables[0].Rows[0]["uzavren"] != System.DBNull.Value && (int)odpoved.Tables[0].Rows[0]["uzavren"] == 0)
                        {
                            odstranit = true;
                        }
                    }
                    else
                    {
                        odstranit = true;
                    }
                    break;
                default:
                    break;
            }

            if (!odstranit)
            {
                return null;
            }
            // Once removal is allowed, the item is always created. Its Enabled state is then
            // replaced by the delete permission matching the node type; any other type keeps the
            // plain GlobalObj.PravoZapisu result.
            ImageList iml = new ImageList();
            iml.Images.Add((Image)AspeClient.Rozpocet.Properties.Resources.aspe_ikony_13);
            ToolStripMenuItem tsmi = new ToolStripMenuItem(AspeClient.StringResource.GetString("strRemove"), iml.Images[0], this.OnSmazatPolozkuStromu);
            // OnSmazatPolozkuStromu finds the node to delete through this Tag.
            tsmi.Tag = uzel;
            tsmi.Enabled = modulAspe.GlobalObj.PravoZapisu;
            switch (uzel.TypUzlu)
            {
                case TYP_UZLU.Objekt:
                    tsmi.Enabled = pravoObjDel && modulAspe.GlobalObj.PravoZapisu;
                    break;
                
                case TYP_UZLU.Stavebni_dil:
                case TYP_UZLU.Rozpocetova_polozka:
                    tsmi.Enabled = pravoSDaPRDel && modulAspe.GlobalObj.PravoZapisu;
                    break;
            }
            return tsmi;
        }

        #endregion

    }
}
