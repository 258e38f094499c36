/*
 * Computes the enabled and visible state of the data-base form's toolbar buttons and menu items.
 * The inputs are the selected tree node's stNodAgr tag (its typ, isStavDataSync and isURS), the
 * unsaved-change flag and the permission fields editovatelne, userCanChangeDZ and userCanReadDZ.
 * NastavTlacitkaToolbaru first gives each control a general rule, then overrides whole groups for
 * an empty tree, for StavData-sync or URS nodes, and last for read-only versus write rights, so
 * later blocks win over earlier ones. Smaller helpers drop the grid-driven selection, read a
 * node's first child from the data-base module, and force grid rows hidden when the current user
 * lacks write rights, keeping user-hidden codes in hideNodes.
 */
namespace AspeClient.DatoveZakladny {
    using System;
    using System.Collections;
    using System.Data;
    using System.Windows.Forms;
    using AspeClient.DatoveZakladny;
    using AspeClient.Tools;
    using AspeServer.Interface;
    using AspeSdilene;
    using AspeSdilene.Enums;
    using C1.Win.C1TrueDBGrid;
    using ICSharpCode.SharpZipLib.Zip;
    using static AspeClient.Tools.SdileneObjekty;

    #region Třída FormDZ

    /// <summary>
    /// Summary description for FormDZ.
    /// </summary>
    public partial class FormDZ : AspeBaseForm
    {
        /// <summary>
        /// Nastaví stav tlačítek v toolbaru
        /// </summary>
        /// <param name="Zmeneno">True pokud je uzel změněn a false pokud ne</param>
        [Modify("XY", "5.11.2004", TypUpravy.Zmena, Popis = "button uloz ma enabled == true stale")]
        public void NastavTlacitkaToolbaru(bool Zmeneno)
        {
            // The "new" entries depend only on unsaved state and editability, never on the
            // selected node, so they stay usable with nothing selected.
            c1MenuNovy1.Enabled = !Zmeneno && (editovatelne);
            c1NovaDatovaZakladna1.Enabled = !Zmeneno && (editovatelne);
            c1MenuNovy2.Enabled = !Zmeneno && (editovatelne);

            // Every node Tag is read as stNodAgr, so each tree node must carry one; the
            // SelectedNode null check comes first so the cast and member access are only reached
            // with a selection.
            if (treeView1.SelectedNode != null && !Zmeneno && (treeView1.SelectedNode.Tag as stNodAgr).typ == _typUzlu.UzelAgregace &&
                (editovatelne) && (userCanChangeDZ) &&
                (treeView1.SelectedNode != null) && !(treeView1.SelectedNode.Tag as stNodAgr).isStavDataSync &&
                !(treeView1.SelectedNode.Tag as stNodAgr).isURS)
                c1NovaAgregace1.Enabled = true;
            else
            {
                c1NovaAgregace1.Enabled = false;
                // On a data-base root node, New aggregation is enabled even with unsaved changes
                // or without change rights, because this branch checks nothing but the node type.
                if (treeView1.SelectedNode != null && ((treeView1.SelectedNode.Tag as stNodAgr).typ == _typUzlu.DatovaZakladna))
                    c1NovaAgregace1.Enabled = true;
            }

            // New item needs a selected node below the data-base root, no pending changes, edit
            // and change rights, and a node that is neither StavData-synced nor URS.
            c1NovaPolozka1.Enabled = treeView1.SelectedNode != null && !Zmeneno && (treeView1.SelectedNode.Tag as stNodAgr).typ != _typUzlu.DatovaZakladna &&
                                     (editovatelne) && (userCanChangeDZ) && (treeView1.SelectedNode != null) &&
                                     !(treeView1.SelectedNode.Tag as stNodAgr).isStavDataSync &&
                                     !(treeView1.SelectedNode.Tag as stNodAgr).isURS;
            novaPolozkaToolStripMenuItem.Enabled = treeView1.SelectedNode != null && !Zmeneno && (treeView1.SelectedNode.Tag as stNodAgr).typ != _typUzlu.DatovaZakladna &&
                                      (editovatelne) && (userCanChangeDZ) && (treeView1.SelectedNode != null) &&
                                      !(treeView1.SelectedNode.Tag as stNodAgr).isStavDataSync &&
                                     !(treeView1.SelectedNode.Tag as stNodAgr).isURS;
            // Copy adds one condition to the New item rule: poleDat must hold a value, that is, a
            // record must currently be loaded.
            c1NovyKopii1.Enabled = treeView1.SelectedNode != null && !Zmeneno && (treeView1.SelectedNode.Tag as stNodAgr).typ != _typUzlu.DatovaZakladna &&
                                   poleDat != null && poleDat.Value != null &&
                                   (editovatelne) && (userCanChangeDZ) && (treeView1.SelectedNode != null) &&
                                   !(treeView1.SelectedNode.Tag as stNodAgr).isStavDataSync &&
                                   !(treeView1.SelectedNode.Tag as stNodAgr).isURS;
            // Save ignores Zmeneno and the StavData-sync flag; only URS nodes block it.
            c1Ulozit1.Enabled = (editovatelne) && (userCanChangeDZ) && (treeView1.SelectedNode != null) && !(treeView1.SelectedNode.Tag as stNodAgr).isURS;
            // Delete is the reverse of Save: only StavData-synced nodes block it, and URS nodes do
            // not.
            c1Odstranit1.Enabled = (editovatelne) && (userCanChangeDZ) && (treeView1.SelectedNode != null) && !(treeView1.SelectedNode.Tag as stNodAgr).isStavDataSync;
            c1OdstranitAgregaci1.Enabled = (editovatelne) && (userCanChangeDZ) && (treeView1.SelectedNode != null) &&
                                           !(treeView1.SelectedNode.Tag as stNodAgr).isStavDataSync
                && !(treeView1.SelectedNode.Tag as stNodAgr).isURS;
            // The path commands need an unchanged aggregation node that has a parent, so top-level
            // aggregation nodes leave both disabled.
            c1Cesta2.Enabled = c1Cesta1.Enabled = !Zmeneno && treeView1.SelectedNode != null && (treeView1.SelectedNode.Tag as stNodAgr).typ == _typUzlu.UzelAgregace && treeView1.SelectedNode.Parent != null;
            // The menu delete entry is on only when one of the two toolbar delete buttons set just
            // above is on, and the same rights also hold.
            c1MenuOdstranit1.Enabled = (c1Odstranit1.Enabled || c1OdstranitAgregaci1.Enabled) && (editovatelne) && (userCanChangeDZ) && (treeView1.SelectedNode != null) &&
                !(treeView1.SelectedNode.Tag as stNodAgr).isStavDataSync;
            c1MenuOdstranit2.Enabled = (c1Odstranit.Enabled || c1OdstranitAgregaci.Enabled) && (editovatelne) && (userCanChangeDZ) && (treeView1.SelectedNode != null) &&
                !(treeView1.SelectedNode.Tag as stNodAgr).isStavDataSync;

            // Edit needs a node whose kod differs from its parent's kod. Example: kod 12 under
            // parent kod 12 keeps Edit off, while kod 12 under parent kod 5 can enable it.
            c1Upravit1.Enabled = !Zmeneno && treeView1.SelectedNode != null && treeView1.SelectedNode.Parent != null && (treeView1.SelectedNode.Tag as stNodAgr).kod != (treeView1.SelectedNode.Parent.Tag as stNodAgr).kod &&
                                 (editovatelne) && (userCanChangeDZ) && !(treeView1.SelectedNode.Tag as stNodAgr).isStavDataSync && !(treeView1.SelectedNode.Tag as stNodAgr).isURS;
            Boolean typHmot; Boolean vykazVymer;
            // PovolPopupPordleTypuUzlu fills both flags by out parameters; only typHmot gates the
            // create command below.
            PovolPopupPordleTypuUzlu(out typHmot, out vykazVymer);
            c1CommandZalozitPR.Visible = typHmot && treeView1.SelectedNode != null && !( treeView1.SelectedNode.Tag as stNodAgr ).isStavDataSync &&
                !(treeView1.SelectedNode.Tag as stNodAgr).isURS;
            // Recalculation is allowed on root nodes (Parent null short-circuits the kod
            // comparison) or on nodes whose kod differs from their parent's.
            c1Prepocet.Enabled = !Zmeneno && treeView1.SelectedNode != null && (treeView1.SelectedNode.Parent == null || (treeView1.SelectedNode.Tag as stNodAgr).kod != (treeView1.SelectedNode.Parent.Tag as stNodAgr).kod) &&
                                 (editovatelne) && (userCanChangeDZ) && !(treeView1.SelectedNode.Tag as stNodAgr).isStavDataSync && !(treeView1.SelectedNode.Tag as stNodAgr).isURS;
            // Cancel mirrors the unsaved-change flag exactly.
            c1Zrusit1.Enabled = Zmeneno;
            c1Reload1.Enabled = true;
            // OK is offered only in double-click selection mode (_dblClick) and only when a record
            // is loaded in poleDat.
            c1OK1.Enabled = treeView1.SelectedNode != null && _dblClick && poleDat.Value != null &&
                !(treeView1.SelectedNode.Tag as stNodAgr).isStavDataSync && !(treeView1.SelectedNode.Tag as stNodAgr).isURS;

            // Actions can be enabled by either source: a tree selection that is not
            // StavData-synced, or the last node chosen through the grid (posledniVybranyNode_Grid)
            // that is not synced.
            c1Akce1.Enabled = c1Akce2.Enabled = (editovatelne) && (userCanChangeDZ) &&
                              (((treeView1.SelectedNode != null) && !(treeView1.SelectedNode.Tag as stNodAgr).isStavDataSync) ||
                              (posledniVybranyNode_Grid != null && !posledniVybranyNode_Grid.isStavDataSync));
            c1512ExportV71.Enabled = c1CommandExportExcel1.Enabled = c1512ExportV72.Enabled =
                 c1CommandExportExcel2.Enabled = true;
            c1Prevzit1.Enabled = c1Prevzit2.Enabled =
                ((this.userCanReadDZ) && (treeView1.SelectedNode != null) && !(treeView1.SelectedNode.Tag as stNodAgr).isStavDataSync);
            c1Tisk1.Enabled = c1Tisk2.Enabled = ((this.userCanReadDZ) && (treeView1.SelectedNode != null) && !(treeView1.SelectedNode.Tag as stNodAgr).isURS);

            // The caption is taken from c1Akce.Enabled: it shows defaultCaption when that control
            // is enabled and the read-only resource string otherwise.
            this.Text = ((c1Akce.Enabled) ? defaultCaption : StringResource.GetString("strDataBasesReadOnly"));

            // History is excluded for the data-base root and the four category types Hmoty, Mzdy,
            // Ostatni and Stroje, and it needs a loaded record in poleDat.
            c1Historie1.Enabled = (treeView1.SelectedNode != null) && !Zmeneno && (treeView1.SelectedNode.Tag as stNodAgr).typ != _typUzlu.DatovaZakladna
                && (treeView1.SelectedNode.Tag as stNodAgr).typ != _typUzlu.Hmoty
                && (treeView1.SelectedNode.Tag as stNodAgr).typ != _typUzlu.Mzdy
                && (treeView1.SelectedNode.Tag as stNodAgr).typ != _typUzlu.Ostatni
                && (treeView1.SelectedNode.Tag as stNodAgr).typ != _typUzlu.Stroje
                && (poleDat != null && poleDat.Value != null) && (userCanChangeDZ) && (treeView1.SelectedNode != null) &&
                !(treeView1.SelectedNode.Tag as stNodAgr).isStavDataSync && !(treeView1.SelectedNode.Tag as stNodAgr).isURS;
            // Viewing the whole tree is only for a Hmoty node that is StavData-synced, the
            // opposite of most rules here.
            c1ZobrCelyStrom1.Enabled = (treeView1.SelectedNode != null) && (treeView1.SelectedNode.Tag as stNodAgr).typ == _typUzlu.Hmoty && (treeView1.SelectedNode.Tag as stNodAgr).isStavDataSync;
            c1Kopie1.Enabled = (editovatelne) && (treeView1.SelectedNode != null) && !(treeView1.SelectedNode.Tag as stNodAgr).isStavDataSync && !(treeView1.SelectedNode.Tag as stNodAgr).isURS;

            c153Prepocet1.Enabled = c153Prepocet2.Enabled = treeView1.SelectedNode != null &&
                !(treeView1.SelectedNode.Tag as stNodAgr).isStavDataSync && !(treeView1.SelectedNode.Tag as stNodAgr).isURS;
            c151PrenosDat1.Enabled = c151PrenosDat2.Enabled = c1CU1.Enabled = c1CU2.Enabled = true;
            c1AktualizaceDZ1.Enabled = c1AktualizaceDZ2.Enabled = treeView1.SelectedNode != null &&
                !(treeView1.SelectedNode.Tag as stNodAgr).isStavDataSync && !(treeView1.SelectedNode.Tag as stNodAgr).isURS;
            c1AktualizaceDleCis1.Enabled = c1AktualizaceDleCis2.Enabled = treeView1.SelectedNode != null &&
                !(treeView1.SelectedNode.Tag as stNodAgr).isStavDataSync && !(treeView1.SelectedNode.Tag as stNodAgr).isURS;
            // With an empty tree the action menus are forced on so the user can still act without
            // a selection, while the commands that need an existing node are switched off.
            if (treeView1.Nodes.Count == 0)
            {
                c1Akce1.Enabled = c1Akce2.Enabled = true;
                c1AktualizaceDleCis1.Enabled = c153Prepocet1.Enabled =  c1AktualizaceDZ1.Enabled = c1Cesta1.Enabled = c1512ExportV71.Enabled = c1CommandExportExcel1.Enabled = false;
            }
            // For a StavData-synced node the toolbar is largely rebuilt, which overrides the
            // per-control rules computed above.
            if (treeView1.SelectedNode != null && (treeView1.SelectedNode.Tag as stNodAgr).isStavDataSync)
            {
                c1Akce1.Enabled = c1Akce2.Enabled = (editovatelne) && (userCanChangeDZ);
                // Each top-level toolbar item other than c151PrenosDat1 is disabled; meeting
                // c151PrenosDat1 only reconfigures its sub-items so imports are on and exports are
                // off.
                foreach (ToolStripItem tsi in toolStrip1.Items)
                    if (tsi == c151PrenosDat1)
                    {
                        c1511ImportV71.Enabled = c1511ImportV72.Enabled = true;
                        c1512ExportV71.Enabled = c1512ExportV72.Enabled = false;
                        c1CommandImportExcel1.Enabled = c1CommandImportExcel2.Enabled = true;
                        c1CommandExportExcel1.Enabled = c1CommandExportExcel2.Enabled = false;
                    }
                    else tsi.Enabled = false;
                // The explicit list after the loop re-enables chosen commands, so for these
                // controls it takes precedence over the loop's blanket disabling.
                c1Prvni1.Enabled = true;
                c1Predchozi1.Enabled = true;
                c1Dalsi1.Enabled = true;
                c1Posledni1.Enabled = true;
                c1NovaPolozka.Enabled = false;
                c1MenuNovy1.Enabled = true;
                c1MenuOdstranit1.Enabled = true;
                c1MenuOdstranit2.Enabled = true;
                c1Reload1.Enabled = true;
                c1Help1.Enabled = true;
                c1Akce1.Enabled = true;
                c1Akce2.Enabled = true;
                c151PrenosDat1.Enabled = true;
                c1511ImportV72.Enabled = true;
                c1CommandImportExcel1.Enabled = true;
                c1StavDataMenu1.Enabled = true;
                c1Marze1.Enabled = true;
                c1RabatSkup1.Enabled = true;
                c1CisRabatSkup1.Enabled = true;
                c1AktulalizaceStavData2.Enabled = true;
                c1AktulalizaceStavData1.Enabled = true;
                c1Prevzit1.Enabled = true;
                c1Prevzit2.Enabled = true;
                c1ZalozitPR2.Enabled = true;
                c1ZalozitNavPR2.Enabled = true;
                c1PrevzitPR2.Enabled = true;
                c1PrevzitRozpad2.Enabled = true;
                c1PridatRozpad2.Enabled = true;
                PridatPolDoRozpoctu.Enabled = true;
                PridatNavPol.Enabled = true;
                PrevzitUdajePol.Enabled = true;
                PrevzitRozpad.Enabled = true;
                PridatDoRozpadu.Enabled = true;
                c1512ExportV72.Enabled = false;
                c1CommandExportExcel2.Enabled = false;
                c1CU2.Enabled = false;
                c1CisRabatSkup1.Visible = c1CisRabatSkup1.Enabled = c1CisRabatSkup2.Visible = c1CisRabatSkup2.Enabled = true;
                c1StavDataMenu1.Visible = c1StavDataMenu1.Enabled = c1StavDataMenu2.Visible = c1StavDataMenu2.Enabled = true;
                // The margin and rebate-group entries are visible and enabled only when the synced
                // node is of type Hmoty or UzelHmoty; for other synced nodes they are hidden.
                c1Marze1.Visible = c1RabatSkup1.Visible =
                c1Marze1.Enabled = c1RabatSkup1.Enabled =
                c1Marze2.Visible = c1RabatSkup2.Visible =
                c1Marze2.Enabled = c1RabatSkup2.Enabled = (treeView1.SelectedNode.Tag as stNodAgr).typ == _typUzlu.Hmoty ||
                                                          (treeView1.SelectedNode.Tag as stNodAgr).typ == _typUzlu.UzelHmoty;
            }
            else if (treeView1.SelectedNode != null && (treeView1.SelectedNode.Tag as stNodAgr).isURS)
            {
                // URS nodes get the same rebuild as synced nodes, except that the loop leaves
                // c1Cesta1 untouched and the StavData, margin and rebate menus end hidden.
                c1Akce1.Enabled = c1Akce2.Enabled = (editovatelne) && (userCanChangeDZ);
                foreach (ToolStripItem tsi in toolStrip1.Items)
                    if (tsi == c151PrenosDat1)
                    {
                        c1511ImportV71.Enabled = c1511ImportV72.Enabled = true;
                        c1512ExportV71.Enabled = c1512ExportV72.Enabled = false;
                        c1CommandImportExcel1.Enabled = c1CommandImportExcel2.Enabled = true;
                        c1CommandExportExcel1.Enabled = c1CommandExportExcel2.Enabled = false;
                    }
                    else if (tsi != c1Cesta1)
                        tsi.Enabled = false;
                c1Prvni1.Enabled = true;
                c1Predchozi1.Enabled = true;
                c1Dalsi1.Enabled = true;
                c1Posledni1.Enabled = true;
                c1NovaPolozka.Enabled = false;
                c1MenuNovy1.Enabled = true;
                c1MenuOdstranit1.Enabled = true;
                c1MenuOdstranit2.Enabled = true;
                c1Reload1.Enabled = true;
                c1Help1.Enabled = true;
                c1Akce1.Enabled = true;
                c1Akce2.Enabled = true;
                c151PrenosDat1.Enabled = true;
                c1511ImportV72.Enabled = true;
                c1CommandImportExcel1.Enabled = true;
                c1StavDataMenu1.Enabled = true;
                c1Marze1.Enabled = true;
                c1RabatSkup1.Enabled = true;
                c1CisRabatSkup1.Enabled = true;
                c1AktulalizaceStavData2.Enabled = true;
                c1AktulalizaceStavData1.Enabled = true;
                c1Prevzit1.Enabled = true;
                c1Prevzit2.Enabled = true;
                c1ZalozitPR2.Enabled = true;
                c1ZalozitNavPR2.Enabled = true;
                c1PrevzitPR2.Enabled = true;
                c1PrevzitRozpad2.Enabled = true;
                c1PridatRozpad2.Enabled = true;
                PridatPolDoRozpoctu.Enabled = true;
                PridatNavPol.Enabled = true;
                PrevzitUdajePol.Enabled = true;
                PrevzitRozpad.Enabled = true;
                PridatDoRozpadu.Enabled = true;
                c1512ExportV72.Enabled = false;
                c1CommandExportExcel2.Enabled = false;
                c1CU2.Enabled = false;
                c1StavDataMenu2.Enabled = false;
                // Hiding these entries keeps the StavData-specific commands away from URS nodes
                // even though some were enabled a few lines earlier.
                c1Marze1.Visible = c1RabatSkup1.Visible =
                c1CisRabatSkup1.Visible = c1CisRabatSkup2.Visible =
                c1Marze2.Visible = c1RabatSkup2.Visible = false;
                c1StavDataMenu1.Visible = c1StavDataMenu1.Enabled = c1StavDataMenu2.Visible = c1StavDataMenu2.Enabled = false;
            }
            else
            {
                // Ordinary nodes never show the StavData, margin or rebate menus.
                c1Marze1.Visible = c1RabatSkup1.Visible =
                c1CisRabatSkup1.Visible = c1CisRabatSkup2.Visible =
                c1Marze2.Visible = c1RabatSkup2.Visible = false;
                c1StavDataMenu1.Visible = c1StavDataMenu1.Enabled = c1StavDataMenu2.Visible = c1StavDataMenu2.Enabled = false;
            }
            // This final permission block runs after all node-based rules and reads the
            // UserCanChangeDZ and UserCanReadDZ properties. A user who can read but not change
            // gets exports on and imports and data-changing commands off.
            if ((editovatelne) && (!UserCanChangeDZ) && (UserCanReadDZ))
            {
                c1Akce1.Enabled = c1Akce2.Enabled = true;
                c153Prepocet1.Enabled = c1CU1.Enabled = c1AktualizaceDZ1.Enabled = c1Cesta1.Enabled = c1AktualizaceDleCis1.Enabled = c1StavDataMenu1.Enabled = false;
                c153Prepocet2.Enabled = c1CU2.Enabled = c1AktualizaceDZ2.Enabled = c1Cesta2.Enabled = c1AktualizaceDleCis2.Enabled = c1StavDataMenu2.Enabled = false;
                c1511ImportV71.Enabled = c1CommandImportExcel1.Enabled = c1511ImportV72.Enabled = c1CommandImportExcel2.Enabled = false;
                c1512ExportV71.Enabled = c1CommandExportExcel1.Enabled = c1512ExportV72.Enabled = c1CommandExportExcel2.Enabled = true;
            }
            else if ((editovatelne) && (UserCanChangeDZ))
            {
                // With full rights every listed command is enabled, even for synced or URS nodes,
                // because this block runs last. Example: on a URS node with editovatelne and
                // UserCanChangeDZ true, c1Cesta1 ends enabled even if the rule at the top disabled
                // it.
                c1Akce1.Enabled = c1Akce2.Enabled = true;
                c153Prepocet1.Enabled = c1CU1.Enabled = c1AktualizaceDZ1.Enabled = c1Cesta1.Enabled = c1AktualizaceDleCis1.Enabled = c1StavDataMenu1.Enabled = true;
                c153Prepocet2.Enabled = c1CU2.Enabled = c1AktualizaceDZ2.Enabled = c1Cesta2.Enabled = c1AktualizaceDleCis2.Enabled = c1StavDataMenu2.Enabled = true;
                c1511ImportV71.Enabled = c1CommandImportExcel1.Enabled = c1511ImportV72.Enabled = c1CommandImportExcel2.Enabled = true;
                c1512ExportV71.Enabled = c1CommandExportExcel1.Enabled = c1512ExportV72.Enabled = c1CommandExportExcel2.Enabled = true;
            }
        }

        /// <summary>
        ///  Metoda je prázdná, přidání položky zajišťuje formulář položek.
        /// </summary>
        /// <param name="kod">Kod polozky</param>
        public void PridejPolozku(int kod)
        {
        }

        /// <summary>
        /// Metoda provede zrušení ovládaného gridu
        /// </summary>
        public void ZrusOvladanoGridem()
        {
            // Clearing the grid-driven node leaves the Actions rule dependent on the tree
            // selection alone.
            this.posledniVybranyNode_Grid = null;
            // The grid is redrawn only when its tab is showing.
            if (tabControlMain.SelectedTab == tabPage2) prekresliGrid();
            this.ZobrazVybrane();
        }

        #region vratPrvniChildNode

        /// <summary>
        /// vrati za zadaneho rodice prvniho synka
        /// </summary>
        /// <param name="node">zadany rodic</param>
        /// <returns>synek od zadaneho rodice</returns>
        private stNodAgr vratPrvniChildNode(stNodAgr node)
        {
            // The data-base object is looked up as an aggregation node by node.kod, whatever
            // node.typ is; typ only chooses the child iterator below.
            IDatoveZakladny DZ = SharedObjectsDZ.ModulDatoveZakladny.VratDatovouZakladnu(TYP_UZLU.UZEL_AGREGACE, node.kod);
            DataSet ds = null;
            string[] fields = { "kod", "znacka", "nazev" };
            // Any type without a case here leaves ds null, so the method returns null.
            switch (node.typ)
            {
                case _typUzlu.Hmoty:
                    IIterator iteratorHmot = DZ.CreateChildIterator(TYP_UZLU.HMOTY_DZ);
                    // Only the iterator's current item, its first child, is read; the iterator is
                    // never advanced.
                    if (iteratorHmot != null && !iteratorHmot.IsDone()) ds = iteratorHmot.CurrentItem().VratVlastnosti(fields);
                    break;

                case _typUzlu.Mzdy:
                    IIterator iteratorPrace = DZ.CreateChildIterator(TYP_UZLU.MZDY_DZ);
                    if (iteratorPrace != null && !iteratorPrace.IsDone()) ds = iteratorPrace.CurrentItem().VratVlastnosti(fields);
                    break;

                case _typUzlu.Stroje:
                    IIterator iteratorStroje = DZ.CreateChildIterator(TYP_UZLU.STROJE_DZ);
                    if (iteratorStroje != null && !iteratorStroje.IsDone()) ds = iteratorStroje.CurrentItem().VratVlastnosti(fields);
                    break;

                case _typUzlu.Ostatni:
                    IIterator iteratorOstatni = DZ.CreateChildIterator(TYP_UZLU.OSTATNI_DZ);
                    if (iteratorOstatni != null && !iteratorOstatni.IsDone()) ds = iteratorOstatni.CurrentItem().VratVlastnosti(fields);
                    break;

                case _typUzlu.UzelAgregace:
                    IIterator iteratorAgregace = DZ.CreateChildIterator(TYP_UZLU.UZEL_AGREGACE_DZ);
                    if (iteratorAgregace != null && !iteratorAgregace.IsDone()) ds = iteratorAgregace.CurrentItem().VratVlastnosti(fields);
                    break;
            }
            if (ds != null)
            {
                // Columns follow the order of fields: 0 is kod, 1 is znacka, 2 is nazev. Only the
                // first row of the first table is used.
                object[] row = (object[])ds.Tables[0].Rows[0].ItemArray;
                // The child gets the parent's kod and typ, and nazev is passed before znacka.
                return new stNodAgr((int)row[0], node.kod, row[2].ToString(), row[1].ToString(), "", node.typ);
            }
            // Null means an unhandled type, a missing iterator or an iterator with no children.
            return null;
        }

        #endregion

        /// <summary>
        /// Metoda ukládá skryté datovky v atributu hideNodes
        /// </summary>
        private void UlozSkryteDatovky()
        {
            // The grid's DataSource must be a DataTable with an int kod column and a bool skryt
            // column.
            DataTable dtb = (DataTable)xGrid1.grid.DataSource;
            // hideNodes is rebuilt from scratch on each call, so codes from earlier calls are
            // dropped.
            hideNodes = new System.Collections.ArrayList();
            foreach (DataRow dr in dtb.Rows)
            {
                Boolean b = true;
                // Rights are fetched per data base for the current user.
                PRAVA_VARIANTY[] pdmu = ModulASPESpravce.VratPravaPracovnika((int)dr["kod"], TYP_UZLU.DATOVA_ZAKLADNA, KodAktualnihoUziv);
                Boolean DZptp = (Array.IndexOf(pdmu, PRAVA_VARIANTY.PLNE_ZAPISOVAT) > -1);
                // Without ZAPISOVAT or PLNE_ZAPISOVAT the row is forced hidden, and b is cleared
                // so this forced hiding is not recorded as a user choice.
                if (!(Array.IndexOf(pdmu, PRAVA_VARIANTY.ZAPISOVAT) > -1) && !DZptp)
                {
                    dr["skryt"] = true;
                    b = false;
                }
                // Only rows the user hid while still having write rights are recorded. Example:
                // kod 7 with skryt true and ZAPISOVAT is added; kod 9 with no write right gets
                // skryt true but is not added.
                if (((bool)dr["skryt"]) && (b)) hideNodes.Add(dr["kod"]);
            }
        }

        /// <summary>
        /// Označí v gridu skryté datovky a datovky, do kterých uživatel nemá právo zapisovat.
        /// </summary>
        private void OznacitSkryte()
        {
            DataTable dtb = (DataTable)xGrid1.grid.DataSource;
            // Nothing happens when the grid has no table or when UlozSkryteDatovky has not yet
            // filled hideNodes.
            if (dtb != null && hideNodes != null)
            {
                foreach (DataRow dr in dtb.Rows)
                {
                    // The recorded codes are reapplied; ArrayList.Contains compares boxed ints by
                    // value, so a matching kod is found.
                    if (hideNodes.Contains(dr["kod"]))
                        dr["skryt"] = true;
                    // Rights are queried again for each row, so a data base whose write right was
                    // lost since the last save is also hidden.
                    PRAVA_VARIANTY[] pdmu = ModulASPESpravce.VratPravaPracovnika((int)dr["kod"], TYP_UZLU.DATOVA_ZAKLADNA, KodAktualnihoUziv);
                    Boolean DZptp = (Array.IndexOf(pdmu, PRAVA_VARIANTY.PLNE_ZAPISOVAT) > -1);
                    if (!(Array.IndexOf(pdmu, PRAVA_VARIANTY.ZAPISOVAT) > -1) && !DZptp)
                        dr["skryt"] = true;
                }
            }
        }
    }
    #endregion
}
