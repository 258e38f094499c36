/*
 * Shows a tree of ZBV nodes inside a parent modulZBVControl and keeps the parent's right-hand tabs
 * and toolbar in step with the tree's selection. Selecting a node first turns a Rozpocet.Uzel tag
 * into a Znacka. It then refreshes whichever tab is open (details, documents, list grid or the
 * synchronized grid) and enables toolbar buttons by node type. Before a selection changes, pending
 * edits are saved, and a true result from the save cancels the move. Documents dragged from a WPF
 * document list, or added with its button, are linked to the chosen node's record. The link is
 * saved through CommunicationsContainer after a Yes/No confirmation, using a reference table
 * picked by node type.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using AspeClient.modulDMS;
using AspeClient.modulRealizace.Dodatky;
using AspeClient.Rozpocet.ucUdaje;
using AspeClient.Rozpocet.ucUdaje.PR;
using Aldemex.Dms.Shared.DataTransferObjects;
using AspeServer.Interface;
using AspeSdilene.Enums;
using NodeType = AspeSdilene.Enums.TYP_UZLU;

namespace AspeClient.modulZBV
{


    public partial class stromZBV : AspeClient.Tools.AspeBaseControl, AspeClient.modulAspe.Komponenty.IntefaceProAktualizaciPoSkonceniSkrolu
    {
        #region Proměnné

        [DllImport("user32.dll", EntryPoint = "SendMessageA")]
        private static extern int SendMessage(int hwnd, int wMsg, int wParam, int lParam);

        /// <summary>
        /// textová podoba značky u polop, pokud není žádná použita
        /// </summary>
        private string znacka_nepouzito = "";

        /// <summary>
        /// kontrola zda otevírám dodatek z obchodu
        /// </summary>
        public bool zDodatku;

        public bool _ZmenaDod;

        public bool neresitExpand;

        /// <summary>
        /// pro zaplnění controlu editací
        /// </summary>
        private modulZBVControl _hlavni;

        /// <summary>
        /// zda zobrazit polozky bez SD
        /// </summary>
        private bool _ZobrazeniBezSD;

        /// <summary>
        /// abych se vyhnul synchronizaci grídu při vybrání záložek
        /// </summary>
        private bool _boolBlokujSeznam;

        /// <summary>
        /// Odkaz na ucObjekt
        /// </summary>
        private ucObjektUdaje obj;

        /// <summary>
        /// Odkaz na ucPolozkaUdaje
        /// </summary>
        private ucPRUdaje polozka;

        /// <summary>
        /// záloha pro minulý uzel, kvůli manipulaci s daty
        /// </summary>
        private TreeNode staryParent;

        /// <summary>
        /// Odkaz na ucSlDilUdaje
        /// </summary>
        private ucSDudaje stavDil;

        /// <summary>
        /// Datový kontejner pro Úkol
        /// </summary>
        public AspeClient.MR.dodatky.DodatkyTabsUdaje ucDod;

        /// <summary>
        /// Obecný kontejner pro předávání aspe informací a našich uzlů s informacemi o aktuálně otevřené zakázce
        /// </summary>
        private AspeClient.modulAspe.UdajeZakazka udaje;

        /// <summary>
        /// kontrola, zda už proběla funkce pro rozvažovací řádky
        /// </summary>
        private bool vyvolanoRozvazani;

        /// <summary>
        /// Uzel, který je ve stromu právě vybrán
        /// </summary>
        private AspeClient.modulRealizace.Dodatky.Znacka znacka;

        /// <summary>
        /// Uchovává aktuálně vybrané záložky před kliknutím do stromu
        /// </summary>
        private object zvoleneUdaje;

        /// <summary>
        /// Kontrola zda nechci zakládat nový dodatek
        /// </summary>
        public bool zakladamNovyDod;

        /// <summary>
        /// zda neupravuji POLOP ze ZBV
        /// </summary>
        private bool zakladamPolZBV;

        /// <summary>
        /// Odkaz na zakazku
        /// </summary>
        private IZakazka _zak;

        // WPF ListBox and its dragged ListBoxItem (DMS); held as object so the control loads without WPF.
        private object lbiDokument;

        /// <summary>
        /// Source WPF ListBox from DragDropDokumentDto.getSources(); its Tag carries the
        /// ListBoxItem being dragged, which is copied into lbiDokument.
        /// </summary>
        private object lbDokumenty;

        /// <summary>
        /// Node that BeforeSelect is about to select, recorded before the save check, so it holds
        /// the target even when the selection is cancelled.
        /// </summary>
        private TreeNode selectovy;

        /// <summary>
        /// When true, the next BeforeSelect skips SaveComponent; BeforeSelect resets it to false
        /// each time, so one assignment suppresses exactly one save.
        /// </summary>
        private bool _Neukladej;

        private const string VarKonfiguraceRStromPrefix = "ZBVExpandovaneUzly_";

        private System.ComponentModel.IContainer components;

        private AspeClient.modulAspe.Komponenty.TreeViewScroll treeView;

        private System.Windows.Forms.Panel panel1;

        private System.Windows.Forms.Label lbZakZnacka;

        private System.Windows.Forms.Label lbZakNazev;

        #endregion

        #region konstruktor

        public stromZBV()
        {
            InitializeComponent();
            // Attached after InitializeComponent so the handler goes onto the tree instance that
            // the designer code set up.
            treeView.AfterCollapse += treeView_AfterCollapse;

            // Makes the tree a drop target for DMS documents from the moment the control exists.
            this.initProDragAndDropDokumentu();
        }

        #endregion


        private void Strom_DragEnter(object sender, DragEventArgs e)
        {
            // Only a drag started by the DMS document list is handled; for any other drag the
            // effect is left as the framework set it.
            if (DragDropDokumentDto.InProgress)
            {
                // The dragged item is re-read on every enter, because each new drag can carry a
                // different list item.
                this.setZdrojeProDragDropDokumentu();
                // Copy is offered only when a list item is really being dragged and the data can
                // be read as text, with conversion allowed.
                if (lbiDokument == null || !e.Data.GetDataPresent(DataFormats.Text, true))
                {
                    e.Effect = DragDropEffects.None;
                }
                else
                {
                    e.Effect = DragDropEffects.Copy;
                }
            }
        }

        /// <summary>
        /// Volá se po pustění uživatelem drag funkcí z DocumentList do stromu
        /// </summary>
        private void Strom_DragDrop(object sender, DragEventArgs e)
        {
            if (DragDropDokumentDto.InProgress)
            {
                // e.X and e.Y are screen coordinates; DragDropDokumentu converts them to tree
                // coordinates.
                this.DragDropDokumentu(e.X, e.Y);
            }
        }

        /// <summary>
        /// Pokud se klikne na Přidat dokumenty v DocumentsList
        /// </summary>
        public void AddDokumentToRefDokDto_ClickAddDokToRefDok()
        {
            // Same linking flow as a drop, but it links to the node already selected instead of
            // the one under the cursor.
            if (DragDropDokumentDto.InProgress)
            {
                this.setZdrojeProDragDropDokumentu();
                this.beforePripojDokument();
            }
        }

          #region Připojení dokumentu

          private void initProDragAndDropDokumentu()
        {
            this.Strom.AllowDrop = true;
            this.Strom.DragDrop += new System.Windows.Forms.DragEventHandler(this.Strom_DragDrop);
            this.Strom.DragEnter += new System.Windows.Forms.DragEventHandler(this.Strom_DragEnter);
        }

        private void beforePripojDokument()
        {
            // Needs both a target node and a dragged item; the button path reaches here without
            // DragEnter, so lbiDokument can still be null.
            if (this.Strom.SelectedNode == null || this.lbiDokument == null)
            {
                return;
            }

            // treeView_AfterSelect rewrites the Tag of every node it selects into a Znacka, so a
            // selected node normally yields one here.
            Znacka Uzel = this.Strom.SelectedNode.Tag as Znacka;

            // Only rows of the DMS document list are linked; any other DataContext ends the method
            // silently.
            if (((System.Windows.Controls.ListBoxItem)this.lbiDokument).DataContext is DocumentRowDto)
            {
                var currRow = (((System.Windows.Controls.ListBoxItem)this.lbiDokument).DataContext as DocumentRowDto);
                int kodDokumentu = currRow.Code;
                string nazevDokumentu = currRow.Name;

                string popisUzlu = this.Strom.SelectedNode.Text;
                

                // The confirmation names the document and the node text, and the link is made only
                // on Yes.
                if (MessageBox.Show(string.Format("Připojit dokument {0} k {1}?",
                                   nazevDokumentu, popisUzlu), "Aspe", MessageBoxButtons.YesNo) == DialogResult.Yes)
                {
                    this.pripojDokument(Uzel, kodDokumentu);
                }

            }
        }

        /// <summary>
        /// Volá se po pustění uživatelem drag funkce z DocumentList do stromu
        /// </summary>
        /// <param name="posX">pozice X kde aktivováno uvolnění drag akce uživatelem</param>
        /// <param name="posY">pozice Y kde aktivováno uvolnění drag akce uživatelem</param>
        private void DragDropDokumentu(int posX, int posY)
        {
            // When no node lies under the point, GetNodeAt gives null, and beforePripojDokument
            // then stops at its null check. Assigning a node raises the usual selection events, so
            // the save in BeforeSelect and the tab refresh run before the confirmation.
            Point p = this.Strom.PointToClient(new Point(posX, posY));
            this.Strom.SelectedNode = this.Strom.GetNodeAt(p);

            this.beforePripojDokument();
        }

        /// <summary>
        /// Připojí dokument k záznamu daného uzlu
        /// </summary>
        /// <param name="currentNode"></param>
        private void pripojDokument(Znacka currentNode, int kodDokumentu)
        {
            
            NodeType typUzlu = currentNode._Typ;
            int kodUzlu = currentNode._Kod;
            string rozsirenyKod = string.Empty;

            // Maps the node type to the DMS reference table name that its record code belongs to.
            switch (typUzlu)
            {
                case NodeType.ZAKAZZBV:
                    rozsirenyKod = "r_zakazky_var";
                    break;

                case NodeType.ETAPZBV:
                    rozsirenyKod = "r_etapy_var";
                    break;

                case NodeType.POLOD:
                    rozsirenyKod = "r_dodatky";
                    break;

                case NodeType.POLOPSD:
                    rozsirenyKod = "r_stav_dily";
                    break;

                case NodeType.POLOP:
                    rozsirenyKod = "r_polozky";
                    break;

                default:
                    break;

            }

            // Node types outside the five cases leave the name empty, and nothing is linked.
            if (!rozsirenyKod.Equals(string.Empty))
            {
                    // A zero code covers both a lookup that threw, after the message is shown, and
                    // a lookup that returned 0; either way nothing is saved.
                    int tableCode = 0;
                try
                {
                    tableCode = DragDropDokumentDto.getReferenceTableCode(rozsirenyKod);
                }
                catch (Exception)
                { MessageBox.Show("Chybová hláška..."); }


                if (tableCode == 0)
                {
                    return;
                }

                // One new link joins the document code, the node's record code (_Kod) and the
                // resolved table code.
                NewLinkDto nld = new NewLinkDto(-1, Aldemex.Dms.Shared.Enums.ObjectState.Created, string.Empty);
                nld.DocumentCode = kodDokumentu;
                nld.RecordCode = kodUzlu;
                nld.TableCode = tableCode;

                NewLinkDtoList links = new NewLinkDtoList();
                links.Items.Add(nld);

                var saveResults = CommunicationsContainer.NewLinksSave(links);

                // Any single result other than OK sends the whole result list to the error dialog.
                if (saveResults.Any(r => r.Result != Aldemex.Dms.Shared.Enums.SaveResult.OK))
                {
                    // Bohužel se nepodařilo všechny odkazy uložit.
                    errorSavingReferences(saveResults.ToList());
                }

            }

        }
        /// <summary>
        /// Volá se, pokud se vyskytla chyba při pokusu o uložení referencí mezi dokumentem a záznamem
        /// </summary>
        /// <param name="saveResults"></param>
        private void errorSavingReferences(List<Aldemex.Dms.Shared.DataTransferObjects.SaveResultDto> saveResults)
        {
            string errorMessage;
            string errorHeader;


            // An UnknownError anywhere takes priority; the message then quotes the InternalError
            // of the first such result.
            var generalException = saveResults.Any(r => r.Result == Aldemex.Dms.Shared.Enums.SaveResult.UnknownError);

            if (generalException)
            {
                errorMessage = string.Format(AspeClient.modulDMS.Resources.DokumentyStrings.strReferencovaneDokumenty_ErrorSavingReferencesMessage, saveResults.First(r => r.Result == Aldemex.Dms.Shared.Enums.SaveResult.UnknownError).InternalError, Environment.NewLine);
                errorHeader = AspeClient.modulDMS.Resources.DokumentyStrings.strReferencovaneDokumenty_ErrorSavingReferencesHeader;
            }
            else
            {
                // When no UnknownError is present, every failure is reported as a duplicate
                // reference.
                errorMessage = string.Format(AspeClient.modulDMS.Resources.DokumentyStrings.strReferencovaneDokumenty_DuplicateReferencesMessage, Environment.NewLine);
                errorHeader = AspeClient.modulDMS.Resources.DokumentyStrings.strReferencovaneDokumenty_DuplicateReferencesHeader;
            }

            MessageBox.Show(errorMessage, errorHeader, MessageBoxButtons.OK);
        }

        private void setZdrojeProDragDropDokumentu()
        {
            this.lbDokumenty = DragDropDokumentDto.getSources();

            // The as cast leaves lbiDokument null when the ListBox Tag holds no ListBoxItem, and
            // DragEnter then refuses the drop.
            this.lbiDokument = ((System.Windows.Controls.ListBox)this.lbDokumenty).Tag as System.Windows.Controls.ListBoxItem;
        }

        #endregion

        #region Propreties

        /// <summary>
        /// Hlavní CTRL modulZBV
        /// </summary>
        public modulZBVControl ParentControl
        {
            // Must be set before any node is selected, since the selection handlers read its tabs
            // and grids.
            get { return _hlavni; }
            set { _hlavni = value; }
        }

        /// <summary>
        /// Strom modulZBV
        /// </summary>
        public AspeClient.modulAspe.Komponenty.TreeViewScroll Strom
        {
            // Strom and treeView are the same control; the setter swaps the tree that all handlers
            // in this class work on.
            get { return treeView; }
            set { treeView = value; }
        }

        /// <summary>
        /// zda zobrazit polozky bez SD
        /// </summary>
        [DesignerSerializationVisibilityAttribute(DesignerSerializationVisibility.Hidden)]
        [Browsable(false)]
        public bool ZobrazeniBezSD
        {
            get { return _ZobrazeniBezSD; }
            set { _ZobrazeniBezSD = value; }
        }

        /// <summary>
        /// vrátí aktuální uzel jako Node
        /// </summary>
        public TreeNode _VratAktualniUzel
        {
            get { return treeView.SelectedNode; }
        }

        /// <summary>
        /// Znacka Controlu StromPolop - kód Položky
        /// </summary>
        public string ZnackaStrom
        {
            get { return lbZakZnacka.Text; }
            set { lbZakZnacka.Text = value; }
        }

        /// <summary>
        /// Nazev Controlu StromPolop
        /// </summary>
        public string NazevStrom
        {
            get { return lbZakNazev.Text; }
            set { lbZakNazev.Text = value; }
        }

        /// <summary>
        /// Název vybraného uzlu ve stromu
        /// </summary>
        public string _PopisUzlu
        {
            get
            {
                // Gives null when there is no tree or no selection.
                return (this.treeView != null && this.treeView.SelectedNode != null ? this.treeView.SelectedNode.Text : null);
            }
            set
            {
                try
                {
                    // Renaming re-sorts the node among its siblings by text. Example: with
                    // siblings A, C, D, renaming B to Cz removes B, finds D as the first text
                    // comparing greater, and inserts at index 2, giving A, C, Cz, D. When no
                    // sibling compares greater, the node goes to the end.
                    if (this.treeView.SelectedNode != null && this.treeView.SelectedNode.Text != value)
                    {
                        TreeNode node = this.treeView.SelectedNode;
                        TreeNode parent = node.Parent;

                        // For a top-level node parent is null, so parent.Nodes below throws. The
                        // catch then ends the setter with the text already changed and the
                        // selection already cleared.
                        node.Text = value;
                        int newIndexPolozky = -1;

                        int oldIndexPolozky = node.Index;
                        // Selection is cleared before removal so the tree does not move the
                        // selection to a neighbour while the node is detached.
                        this.treeView.SelectedNode = null;
                        parent.Nodes.RemoveAt(oldIndexPolozky);
                        foreach (TreeNode nd in parent.Nodes)
                        {
                            // String.Compare here is culture-sensitive and case-aware, so the
                            // order follows the current culture's collation.
                            if (String.Compare(nd.Text, node.Text) > 0)
                            {
                                newIndexPolozky = nd.Index;
                                break;
                            }
                        }
                        if (newIndexPolozky == -1) // last index
                        {
                            newIndexPolozky = parent.Nodes.Count;
                        }

                        parent.Nodes.Insert(newIndexPolozky, node);

                        // Reselecting raises BeforeSelect and AfterSelect again, so the moved node
                        // is saved and the tabs are refreshed.
                        this.treeView.SelectedNode = parent.Nodes[newIndexPolozky];
                    }
                    else if (this.treeView.SelectedNode != null)
                    {
                        // Assigning the same text does not move the node; it only refreshes the
                        // tabs for the selection.
                        provedAfterSelect(new TreeViewEventArgs(treeView.SelectedNode));
                    }
                }
                catch (NullReferenceException)
                {
                }
            }
        }

        /// <summary>
        /// kód předchůdce
        /// </summary>
        [DesignerSerializationVisibilityAttribute(DesignerSerializationVisibility.Hidden)]
        [Browsable(false)]
        public int _VratKodPredchudce
        {
            get
            {
                // Stays -1 when nothing is selected or the selected node is at the top level.
                int predchudce = -1;
                if (treeView.SelectedNode != null)
                {
                    TreeNode tn = (treeView.SelectedNode.Parent);

                    if (tn != null)
                    {
                        // Both tag kinds are handled because AfterSelect converts only the nodes
                        // it selects, so a parent can still carry its original Rozpocet.Uzel.
                        if (tn.Tag is AspeClient.Rozpocet.Uzel)
                        {
                            predchudce = (tn.Tag as AspeClient.Rozpocet.Uzel).KodRStrom;
                        }
                        else
                        {
                            predchudce = ((AspeClient.modulRealizace.Dodatky.Znacka)tn.Tag)._KodRStrom;
                        }
                    }
                }
                return predchudce;
            }
        }

        public AspeClient.modulRealizace.Dodatky.Znacka _ZnackaPredchudce
        {
            get {
                try
                {
                    // Any failure gives null: no selection, a top-level node without a Parent, or
                    // a parent Tag that is not yet a Znacka.
                    return (AspeClient.modulRealizace.Dodatky.Znacka)treeView.SelectedNode.Parent.Tag;
                }
                catch
                {
                    return null;
                }
                
            }
        }


        #endregion

        #region Funkce


        public void AktualizujPoSkonceniSkrolu()
        {
            // Only the synchronized grid is refreshed after a scroll, and only while its tab is
            // shown. It is addressed by visible row positions (see TheIndexOf), which scrolling
            // shifts.
            if (this.ParentControl.SynchroSeznam != null
                && ParentControl.TabControlHlavni.SelectedTab == ParentControl.tabPageSynchroSeznamGrid)
            {
                this.ParentControl.SynchroSeznam.aktualizujGrid();
            }
        }

        public void provedAfterSelect(TreeViewEventArgs args)
        {
            // Runs the selection logic with a null sender for the current node, without
            // BeforeSelect and therefore without saving.
            treeView_AfterSelect(null, args);
        }


        /// <summary>
        /// Akce vybrání uzlu ve stromu
        /// </summary>
        private void treeView_AfterSelect(object sender, TreeViewEventArgs e)
        {
            if (e.Node == null)
            {
                return;
            }

            // A node still tagged with Rozpocet.Uzel gets a Znacka built from its code, tree code,
            // predecessor tree code and type. All code below, and the document linking, rely on
            // this conversion.
            if (!(e.Node.Tag is Znacka))
            {
                e.Node.Tag = new Znacka((e.Node.Tag as AspeClient.Rozpocet.Uzel).Kod, (e.Node.Tag as AspeClient.Rozpocet.Uzel).KodRStrom, (e.Node.Tag as AspeClient.Rozpocet.Uzel).KodPredchudceRStrom, (e.Node.Tag as AspeClient.Rozpocet.Uzel).TypUzlu);
            }

            if (ParentControl.TabControlHlavni.SelectedTab == ParentControl.tabPageVpravo_Udaje)
            {
                this.BylProvedenEnterZalozky();
            }


            ParentControl.AppToolBarButton_Update();

            if (ParentControl.TabControlHlavni.SelectedTab == this._hlavni.tabPageDokumenty)
            {
                
                // The document list is filtered by the node's record code and its node type cast
                // to int.
                this.ParentControl.ctrlDokumenty1.RefreshDokumenty((e.Node.Tag as Znacka)._Kod, (int)(e.Node.Tag as Znacka)._Typ);
            }
            else if (ParentControl.TabControlHlavni.SelectedTab == ParentControl.tabPageVpravo_Seznam)
            {
                // seznam
                this.NastavXGrid(treeView.SelectedNode);
            }
            else if (ParentControl.TabControlHlavni.SelectedTab == ParentControl.tabPageSynchroSeznamGrid)
            {
                // Position of the selection among the visible rows; -1 when it lies outside the
                // visible window, for example after pressing Down on the last fully visible row.
                int jaknajakyIndex = TheIndexOf(e.Node);
                if (jaknajakyIndex == -1)
                {
                    // uzivatel chce předčasně skočit dolů ..... je to oříšek .....

                    this.treeView.AfterSelect -= this.treeView_AfterSelect;

                    TreeNode nod = e.Node;
                    // Selection steps back to the previous visible node. If that node is the last
                    // visible row, the original node is restored and the grid refreshed; otherwise
                    // selection stays on the previous node.
                    this.treeView.SelectedNode = e.Node.PrevVisibleNode;

                    if (TheIndexOf(this.treeView.SelectedNode) == (this.treeView.VisibleCount - 1))
                    {
                        this.treeView.SelectedNode = nod;
                        // je prazdny, přišel jsem až na konec
                        this.ParentControl.SynchroSeznam.aktualizujGrid();
                    }

                    this.treeView.AfterSelect += this.treeView_AfterSelect;
                }
                else
                {
                    // synchronizace ..... continue ......
                    ParentControl.nastavSelectSynchro(jaknajakyIndex);
                }
            }


            // Handing over to realization is available only for POLOD nodes.
            if ((e.Node.Tag as AspeClient.modulRealizace.Dodatky.Znacka)._Typ == AspeSdilene.Enums.TYP_UZLU.POLOD)
            {
                AspeClient.Tools.SdileneObjekty.AppToolBar.EnableToolBarButton(AspeClient.Tools.ToolBarButton.ZbvRealizacePredat, true);
            }
            else
            {
                AspeClient.Tools.SdileneObjekty.AppToolBar.EnableToolBarButton(AspeClient.Tools.ToolBarButton.ZbvRealizacePredat, false);
            }

            // Existuje_zmena is disabled for every type except POLOD, POLOP and POLOPSD.
            if ((e.Node.Tag as AspeClient.modulRealizace.Dodatky.Znacka)._Typ != AspeSdilene.Enums.TYP_UZLU.POLOD && (e.Node.Tag as AspeClient.modulRealizace.Dodatky.Znacka)._Typ != AspeSdilene.Enums.TYP_UZLU.POLOP && (e.Node.Tag as AspeClient.modulRealizace.Dodatky.Znacka)._Typ != AspeSdilene.Enums.TYP_UZLU.POLOPSD)
            {
                AspeClient.Tools.SdileneObjekty.AppToolBar.EnableToolBarButton(AspeClient.Tools.ToolBarButton.Existuje_zmena, false);
            }
            else
            {
                // For POLOD, POLOPSD and green POLOP nodes, the button follows the write right; a
                // POLOP in another colour leaves the button as it was.
                if (((e.Node.Tag as Znacka)._Typ == NodeType.POLOP && e.Node.ForeColor == Color.Green) || ((e.Node.Tag as Znacka)._Typ == NodeType.POLOD || (e.Node.Tag as Znacka)._Typ == NodeType.POLOPSD))
                {
                    AspeClient.Tools.SdileneObjekty.AppToolBar.EnableToolBarButton(AspeClient.Tools.ToolBarButton.Existuje_zmena, modulAspe.GlobalObj.PravoZapisu);
                }
            }

        }

        private int TheIndexOf(TreeNode tn)
        {
            // Walks at most VisibleCount rows down from TopNode and returns the row of whichever
            // node IsSelected; tn itself is not compared. Example: a selection on the third
            // visible row returns 2. A selection on a partly visible last row, which VisibleCount
            // does not count, returns -1.
            TreeNode currNode = this.treeView.TopNode;
            for (int j = 0; j < this.treeView.VisibleCount && currNode != null; j++)
            {
                if (currNode.IsSelected)
                {
                    return j;
                }
                currNode = currNode.NextVisibleNode;
            }
            return -1;
        }

        /// <summary>
        /// Public access to the same visible-row position, used for syncing the grid.
        /// </summary>
        public int getIndexOfNode(TreeNode tn)
        {
            return TheIndexOf(tn);
        }

        /// <summary>
        /// Na základě předaného uzlu dá informaci do gridu
        /// </summary>
        public void NastavXGrid()
        {
            NastavXGrid(treeView.SelectedNode);
        }

        /// <summary>
        /// Akce před výběrem uzlu ve stromu
        /// </summary>
        private void treeView_BeforeSelect(object sender, TreeViewCancelEventArgs e)
        {           
                // The target is stored before saving so it is known even when the selection is
                // cancelled.
                selectovy = e.Node;
            
            if (!_Neukladej)
            {                
                // A true result from SaveComponent cancels the selection, so the previous node
                // stays selected.
                e.Cancel = this.SaveComponent(true);
            }

            // Reset on every call, so a suppressed save covers only this one selection change.
            _Neukladej = false;
        }

        #region Funkce pro update podle zvolené záložky


        public void BylProvedenEnterZalozky()
            {
                // Loads the editor for the current node into the details tab; AfterSelect calls
                // this only while that tab is shown.
                NadokujZvolenyControlDoPravehoTabuUdaje(treeView.SelectedNode);
        }


        #endregion

        #endregion

    }
}
