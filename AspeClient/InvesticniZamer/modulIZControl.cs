/*
 * Provides the investment-plan module for one order: a tree on the left lists the plan, its
 * expenses and its acceptances, and a tab control on the right shows either detail forms or a grid
 * list for the selected node. StartModul gets the server interfaces, loads the plan dataset,
 * builds the grid and then the tree, and hooks toolbar and idle handlers; StopModul saves, unhooks
 * and releases everything. Each selection change flows the same way: BeforeSelect saves pending
 * edits, and AfterSelect re-sorts siblings if needed and calls Prepni, which routes through
 * PrepniMux to UdajePrepni or SeznamPrepni for the active tab. Node Tags carry the meaning: -3 is
 * the plan root, -1 and -2 are the expense and acceptance roots, positive values are saved
 * movement codes, and 0 marks placeholder or not-yet-saved nodes. Children load lazily on first
 * expansion, and a group budget can be imported as a nested set of expense records.
 */
using System;

namespace AspeClient.InvesticniZamer
{
    /// <summary>
    /// Summary description for modulIZControl.
    /// </summary>
    public class modulIZControl : Tools.AspeControl, Tools.IAspeModul
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.Container components = null;

        public Tools.TYP_MODULU TypModulu => Tools.TYP_MODULU.MODUL_INVESTICNI_ZAMER;

        protected System.Windows.Forms.CurrencyManager myCM;

        /// <summary>
        /// Order code received by StartModul; it is forwarded to the forms and to every server call
        /// that creates a movement.
        /// </summary>
        private int kodZakazky;
        /// <summary>
        /// Plan codes returned by the server for this order; every use in this class reads only
        /// element 0.
        /// </summary>
        private int[] kodyInvZameru;

        /// <summary>
        /// Server-side interfaces filled by VratRozhrani; StopModul clears all of them except
        /// varianta.
        /// </summary>
        private AspeServer.Interface.ImodulInvesticniZamer modulInvesticniZamer;
        private AspeServer.Interface.IZakazka zakazka;
        private AspeServer.Interface.IInvZamer invZamer;
        private AspeServer.Interface.IVarianta varianta = null;

        /// <summary>
        /// Plan dataset from invZamer.VratInvZamer; the code reads table r_zakazky for the root
        /// node text and r_zakazky_var for the dates and the k_sr budget key.
        /// </summary>
        private System.Data.DataSet data;
        /// <summary>
        /// Assigned by ZalozNovyVydaj and ZalozNovyPrijem inside their PrepniMux call, holding the
        /// type of the movement just created.
        /// </summary>
        protected AspeSdilene.Enums.TYP_UZLU udajeControl;

        /// <summary>
        /// Detail forms created on first need and swapped in and out of the details tab by
        /// UdajePrepni; once created they are reused.
        /// </summary>
        private InvZamer invZamerControl;
        private FinPohyb finPohybControl;

        /// <summary>
        /// Single static instance shared with the rest of the module; the constructor replaces it,
        /// and it always sits first in the details tab next to the splitter.
        /// </summary>
        public static graf graf;
        /// <summary>
        /// One-shot flag: the create methods set it to true so the next SeznamPrepni reloads the
        /// grid even if type and row did not change, and SeznamPrepni clears it.
        /// </summary>
        public static bool force;

        /// <summary>
        /// Static datasets that this class only disposes and clears in StopModul.
        /// </summary>
        public static System.Data.DataSet FinPohybDS;
        public static System.Data.DataSet grafDS;

        private System.Windows.Forms.TabPage tabIZUdaje;
        private System.Windows.Forms.TabPage tabIZSeznam;
        /// <summary>
        /// Static tree shared across the module; it is created in the constructor before the
        /// designer code configures it.
        /// </summary>
        public static System.Windows.Forms.TreeView treeViewStrom;
        private System.Windows.Forms.Splitter splitterUdaje;
        /// <summary>
        /// Timer used once after StartModul to nudge the layout; t_Tick disables it after its first
        /// tick.
        /// </summary>
        private System.Windows.Forms.Timer t;
        /// <summary>
        /// Counter shared by BuildNodeList, which advances it while filling the snapshot array, and
        /// ExpandExpanded, which uses it as the number of valid entries; UpdateTree resets it to 0.
        /// </summary>
        private int iNodeCount;

        /// <summary>
        /// Snapshot of one child node used by PretridObsahTreeNode while re-sorting; nodes is the
        /// child's own collection, so grandchildren are carried along, not copied.
        /// </summary>
        private struct SortedArrayObject
        {
            public string text;
            public object tag;
            public System.Windows.Forms.TreeNodeCollection nodes;
            public int imageIndex;
            public bool isExpanded;
            public SortedArrayObject(string text, object tag, System.Windows.Forms.TreeNodeCollection nodes,
                int imageIndex, bool isExpanded)
            {
                this.text = text;
                this.tag = tag;
                this.nodes = nodes;
                this.imageIndex = imageIndex;
                this.isExpanded = isExpanded;
            }
        }
        /// <summary>
        /// Orders snapshots so that nodes with icon 4 (groups and roots) come before other nodes,
        /// and each set is ordered by text.
        /// </summary>
        private class comp : System.Collections.IComparer
        {
            public int Compare(object x, object y)
            {
                var a = (SortedArrayObject)x;
                var b = (SortedArrayObject)y;
                // Prefixes 'A' for icon 4 and 'B' otherwise; for example a group "Zdi" becomes
                // "AZdi" and an expense "Beton" becomes "BBeton", so the group sorts first despite
                // its later letter.
                var aText = $"{(a.imageIndex == 4 ? 'A' : 'B')}{a.text}";
                var bText = $"{(b.imageIndex == 4 ? 'A' : 'B')}{b.text}";
                // string.CompareTo is a culture-sensitive comparison, so the order follows the
                // current culture's rules.
                return aText.CompareTo(bText);
            }
        }

        /// <summary>
        /// Minimal record of a node kept by UpdateTree so expansion and selection can be restored
        /// after the tree is rebuilt.
        /// </summary>
        private struct NODEINFO
        {
            public string Text;
            public object Tag;
            public int ImageIndex;
            public bool Expanded;
        }

        /// <summary>
        /// Which right-hand tab is active; mirrored into the static selectedTab by
        /// tcPravy_SelectionChanged.
        /// </summary>
        public enum RIGHT_TAB
        {
            TAB_UDAJE,
            TAB_SEZNAM
        }

        #region Pohledove komponenty
        /// <summary>
        /// Icons in fixed order set by NactiIkony; tree and menu code rely on indexes 4 (group or
        /// root), 5 (expense), 6 (acceptance) and 7 (import).
        /// </summary>
        private System.Windows.Forms.ImageList imageListContext;
        #endregion

        #region Grid
        /// <summary>
        /// One XGrid is reused for every list; the three Ixgrid fields hold the last grid
        /// definition fetched for each node type.
        /// </summary>
        AspeClient.SdileneCtrls.MR.XGrid grid;
        AspeServer.Interface.Ixgrid gridInvZamer;
        AspeServer.Interface.Ixgrid gridVydaj;
        AspeServer.Interface.Ixgrid gridPrijem;
        #endregion

        /// <summary>
        /// Guards PretridObsahTreeNode against re-entry, since rebuilding nodes and reselecting can
        /// raise tree events.
        /// </summary>
        bool insidePretridObsahTreeNode;

        /// <summary>
        /// Static copy of the active right tab; set to TAB_UDAJE in StartModul and updated on every
        /// tab change.
        /// </summary>
        public static RIGHT_TAB selectedTab;

        /// <summary>
        /// Konstruktor
        /// </summary>
        public modulIZControl()
        {
            /* Prevence zjevne chyby u TreeView */
            treeViewStrom = new System.Windows.Forms.TreeView();
            // The tree must exist before DesignerSafe_InitializeComponent, which docks it, hooks
            // its events and adds it to LevyPanel; HideSelection false keeps the selected node
            // highlighted while focus is in the right pane.
            treeViewStrom.HideSelection = false;

            //
            // Required for Windows.Forms Class Composition Designer support
            //
            DesignerSafe_InitializeComponent();

            // Created after the designer code; it is not placed in any tab here, because
            // UdajePrepni adds it when the details tab is filled.
            graf = new graf();
            graf.Dock = System.Windows.Forms.DockStyle.Fill;

            // A 4-pixel splitter docked to the top; UdajePrepni places it between the detail form
            // and graf.
            splitterUdaje = new System.Windows.Forms.Splitter();
            splitterUdaje.Dock = System.Windows.Forms.DockStyle.Top;
            splitterUdaje.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            splitterUdaje.Size = new System.Drawing.Size(4, 4);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// zahajuje praci modulu
        /// </summary>
        /// <param name="kodZakazky">kod zakazky</param>
        /// <returns>success</returns>
        public bool StartModul(object kodZakazky)
        {
            // Icons are loaded first so VratToolbary and the menus have images; VytvorStrom loads
            // them again when it builds the tree.
            NactiIkony();

            selectedTab = RIGHT_TAB.TAB_UDAJE;

            /* získání rozhraní k objektu */
            this.kodZakazky = (int)kodZakazky;
            // VratRozhrani returns false when no plan exists and the user declines to create one;
            // the module then gives back its license and releases the server module, so the caller
            // must not go on using it.
            if (!VratRozhrani((int)kodZakazky))
            {
                ((AspeServer.Interface.ILicence)Tools.SdileneObjekty.ModulASPESpravce).OdhlasLicenciModulu(AspeSdilene.Enums.ModulyHWKlice.MODUL_INVESTICNI_ZAMER);
                Tools.SdileneObjekty.ModulASPESpravce.UvolniModulInvesticniZamer();
                return false;
            }
            // The dataset must be loaded before VytvorStrom, which reads the order's name from it.
            data = invZamer.VratInvZamer();

            // The grid is built before the tree because selecting the root can reach Prepni, and
            // on the list tab, which the designer code selects first, SeznamPrepni works with
            // grid.
            VytvorGrid();
            VytvorStrom();
            
            Tools.SdileneObjekty.AppToolBar.EnableAllToolBarButtons(true);

            // Handlers are hooked only after a successful start, so StopModul's
            // DeRegistraceHandleru pairs with this call.
            RegistraceHandleru();

            graf.bModulIZControlInitialized = true;

            // One-shot 50 ms timer: t_Tick runs once after the control is shown and then disables
            // it.
            t = new System.Windows.Forms.Timer();
            t.Enabled = false;
            t.Interval = 50;
            t.Tick += new System.EventHandler(t_Tick);
            t.Enabled = true;

            return true;
        }

        /// <summary>
        /// Shrinks the control four parent levels above graf by one pixel and restores it, so the
        /// container goes through a resize and relayout; the timer is then stopped so this happens
        /// only once.
        /// </summary>
        private void t_Tick(object sender, System.EventArgs e)
        {
            System.Windows.Forms.Control rodic = graf.Parent.Parent.Parent.Parent;
            rodic.Size = new System.Drawing.Size(rodic.Size.Width-1, rodic.Size.Height-1);
            rodic.Size = new System.Drawing.Size(rodic.Size.Width+1, rodic.Size.Height+1);

            t.Enabled = false;

        }

        /// <summary>
        /// Flattens the subtree into list in preorder (node, then its children in order), storing
        /// text, tag, icon and expanded state at index iNodeCount.
        /// </summary>
        private void BuildNodeList(System.Windows.Forms.TreeNode node, ref NODEINFO[] list)
        {
            list[iNodeCount].Text = node.Text;
            list[iNodeCount].Tag = node.Tag;
            list[iNodeCount].ImageIndex = node.ImageIndex;
            list[iNodeCount].Expanded = node.IsExpanded;
            iNodeCount++;

            for(int i = 0; i < node.Nodes.Count; i++)
                BuildNodeList(node.Nodes[i], ref list);
        }

        /// <summary>
        /// For each node, finds the first snapshot with the same text and icon and expands the node
        /// if that snapshot was expanded; nodes with duplicate text and icon all take the first
        /// entry's state.
        /// </summary>
        private void ExpandExpanded(System.Windows.Forms.TreeNode node, ref NODEINFO[] list)
        {
            for(int i = 0; i < iNodeCount; i++)
            {
                if (node.Text == list[i].Text
                    && node.ImageIndex == list[i].ImageIndex)
                {
                    if (list[i].Expanded)
                        node.Expand();
                    break;
                }
            }

            // Children are visited after the possible Expand, so nodes loaded lazily by
            // BeforeExpand during that Expand are also visited and can be expanded in turn.
            for(int i = 0; i < node.Nodes.Count; i++)
                ExpandExpanded(node.Nodes[i], ref list);
        }

        /// <summary>
        /// Vybere jako selected node se stejnym textem
        /// </summary>
        /// <param name="info"></param>
        private bool SelectSelected(System.Windows.Forms.TreeNode node, NODEINFO info)
        {
            // Preorder search for the first node with the same text and icon; setting SelectedNode
            // here raises the normal selection events, unlike SelectNodeWithBindingDisabled. The
            // tag is not compared.
            if (node.Text == info.Text
                && node.ImageIndex == info.ImageIndex)
            {
                treeViewStrom.SelectedNode = node;
                return true;
            }
            
            for(int i = 0; i < node.Nodes.Count; i++)
            {
                if (SelectSelected(node.Nodes[i], info))
                    return true;
            }
            return false;
        }

        /// <summary>
        /// Aktualizuje a prekresli strom
        /// </summary>
        private void UpdateTree()
        {
            // Requires a selected node; its text and icon are the keys used to find it again after
            // the rebuild.
            NODEINFO info = new NODEINFO();
            info.Text = treeViewStrom.SelectedNode.Text;
            info.Tag = treeViewStrom.SelectedNode.Tag;
            info.ImageIndex = treeViewStrom.SelectedNode.ImageIndex;

            // Snapshot array with room for 0x4000 entries, filled from index 0 by BuildNodeList.
            NODEINFO[] list = new NODEINFO[0x4000];
            iNodeCount = 0;

            BuildNodeList(treeViewStrom.Nodes[0], ref list);
            // Saves before VytvorStrom discards every node, so edits in the open form are not
            // lost.
            UlozZmeny(false);
            VytvorStrom();
            // After VytvorStrom the selected node is the root, so this switches the right pane to
            // the plan view before the old state is restored.
            Prepni(treeViewStrom.SelectedNode);
            // Re-expanding lazy nodes triggers BeforeExpand, which reloads their children from the
            // server, so the tree grows back level by level as ExpandExpanded recurses.
            ExpandExpanded(treeViewStrom.Nodes[0], ref list);
            SelectSelected(treeViewStrom.Nodes[0], info);
        }

        /// <summary>
        /// ukonci praci modulu
        /// </summary>
        public void StopModul()
        {
            // Saves first while the forms, the grid and the tree still hold their data, then
            // unhooks handlers so no idle or toolbar callback reaches the released objects.
            UlozZmeny(false);
            DeRegistraceHandleru();

            modulInvesticniZamer = null;
            zakazka              = null;
            invZamer             = null;
            kodyInvZameru        = null;

            // Disposes the module's datasets, including the two static ones, and nulls them so a
            // later start begins from scratch.
            if (data != null)
            {
                data.Dispose();
                data = null;
            }

            if (FinPohybDS != null)
            {
                FinPohybDS.Dispose();
                FinPohybDS = null;
            }

            if (grafDS != null)
            {
                grafDS.Dispose();
                grafDS = null;
            }
            
            // The movement form's child controls are removed and the reference dropped; the next
            // use creates a fresh FinPohyb.
            if (finPohybControl != null)
            {
                finPohybControl.Controls.Clear();
                finPohybControl = null;
            }

            if (imageListContext != null)
            {
                imageListContext.Dispose();
                imageListContext = null;
            }
            
            imageListContext = null;
            
            if (grid != null)
            {
                grid.Dispose();
                grid = null;
            }

            // The static tree outlives this instance, so it is emptied here instead of being
            // disposed.
            if (treeViewStrom != null)
            {
                treeViewStrom.Nodes.Clear();
            }

            // Removes graf, the splitter and the detail form from the details tab; UdajePrepni
            // adds them back on the next start.
            tabIZUdaje.Controls.Clear();

            // Static flag on graf's class, set here and in every tree rebuild or import.
            AspeClient.InvesticniZamer.graf.prekresliGraf = true;

            // Releases the server module and then logs out the module license, the same pair of
            // calls StartModul makes when it fails.
            Tools.SdileneObjekty.ModulASPESpravce.UvolniModulInvesticniZamer();

            ((AspeServer.Interface.ILicence)Tools.SdileneObjekty.ModulASPESpravce).OdhlasLicenciModulu(AspeSdilene.Enums.ModulyHWKlice.MODUL_INVESTICNI_ZAMER);

        }

        #region Registrace komponent

        /// <summary>
        /// Application.Idle drives App_Idle, which recomputes toolbar button states on each idle
        /// pass; the toolbar events route clicks and dropdown building to this module.
        /// </summary>
        private void RegistraceHandleru()
        {
            System.Windows.Forms.Application.Idle += new System.EventHandler(this.App_Idle);

            Tools.SdileneObjekty.AppToolBar.OnToolBarButtonClickedEvent += new Tools.ToolBarInterpret.ToolBarButtonClicked(OnToolBarButtonClicked);
            Tools.SdileneObjekty.AppToolBar.OnToolBarButtonMenuExpandingEvent += new Tools.ToolBarInterpret.ToolBarButonMenuExpanding(AppToolBar_OnToolBarButtonMenuExpandingEvent);

        }
        /// <summary>
        /// A newly created delegate with the same target and method equals the registered one, so
        /// -= removes the handlers hooked in RegistraceHandleru.
        /// </summary>
        private void DeRegistraceHandleru()
        {
            Tools.SdileneObjekty.AppToolBar.OnToolBarButtonMenuExpandingEvent -= new Tools.ToolBarInterpret.ToolBarButonMenuExpanding(AppToolBar_OnToolBarButtonMenuExpandingEvent);
            Tools.SdileneObjekty.AppToolBar.OnToolBarButtonClickedEvent -= new Tools.ToolBarInterpret.ToolBarButtonClicked(OnToolBarButtonClicked);

            System.Windows.Forms.Application.Idle -= new System.EventHandler(this.App_Idle);
        }

        #endregion

        /// <summary>
        /// 
        /// </summary>
        /// <param name="kodZakazky">kod zakazky</param>
        /// <returns></returns>
        private bool VratRozhrani(int kodZakazky)
        {
            // Gets the plan module and the order from the shared manager, then the plan codes for
            // the order and its current variant.
            modulInvesticniZamer = Tools.SdileneObjekty.ModulASPESpravce.VratModulInvesticniZamer();
            zakazka              = Tools.SdileneObjekty.ModulASPESpravce.VratZakazku(kodZakazky);

            kodyInvZameru        = modulInvesticniZamer.VratMozneInvesticniZamery(kodZakazky);
            varianta             = zakazka.VratAktualniVariantu();
            
            // With no plan yet, the user is asked whether to create one; answering No returns
            // false and StartModul aborts.
            if (kodyInvZameru.Length == 0)
            {
                string sMessage = StringResource.GetString("strCreateNewInvestmentProject");
                string sTitle   = StringResource.GetString("strCreateInvestmentProjectCaption");
                System.Windows.Forms.MessageBoxButtons buttons = System.Windows.Forms.MessageBoxButtons.YesNo;
                if (System.Windows.Forms.MessageBox.Show(this, sMessage, sTitle, buttons, System.Windows.Forms.MessageBoxIcon.Question, System.Windows.Forms.MessageBoxDefaultButton.Button1, System.Windows.Forms.MessageBoxOptions.RightAlign) == System.Windows.Forms.DialogResult.No)
                    return false;

                // ZalozInvZamer returns the code array that contains the new plan, so element 0
                // below is valid in both branches.
                kodyInvZameru = modulInvesticniZamer.ZalozInvZamer(varianta, kodZakazky);
            }

            // Only the first plan code is used; everything below works with this single plan.
            invZamer = modulInvesticniZamer.VratIInvZamer(kodZakazky, kodyInvZameru[0]);
            
            return true;
        }

        #region Ukladani zmen cinnosti control

        /// <summary>
        /// Saves whatever the right pane currently edits, chosen by the type of the selected node;
        /// force is passed on to the forms and refers to this parameter, not the static field.
        /// </summary>
        private void UlozZmeny(bool force)
        {
            // Roots count as TYP_NEURCITY here (second argument false), so with a root selected
            // only graf is saved.
            switch (TypUzluStromu(treeViewStrom.SelectedNode, false))
            {
                case AspeSdilene.Enums.TYP_UZLU.TYP_INVEST_ZAMER:
                    {
                        graf.UlozZmeny(force);
                        invZamerControl.UlozZmeny(force);
                        break;
                    }
                case AspeSdilene.Enums.TYP_UZLU.TYP_VYDAJ:
                case AspeSdilene.Enums.TYP_UZLU.TYP_PRIJEM:
                    {   
                        graf.UlozZmeny(force);
                        
                        // When the movement form reports a save, the node is parked in the tree's
                        // Tag; the next AfterSelect re-sorts its siblings, since the saved name
                        // may change its position.
                        if (finPohybControl.UlozZmeny(force))
                        {
                            treeViewStrom.Tag = treeViewStrom.SelectedNode;
                        }
                        break;
                    }
                default:
                    {
                        graf.UlozZmeny(force);
                        break;
                    }
            }

            // Saves the grid's own settings as well, whatever node is selected.
            if (grid != null)
            {
                grid.UlozNastaveni();
            }
        }
        #endregion

        #region Implementace tlacitek v toolbar - tlacitko import rozpoctu Stavby Rozpocetem
        /// <summary>
        /// Kept in a field so App_Idle can enable or disable its import button.
        /// </summary>
        private UtilityLibrary.CommandBars.ToolBarEx toolbar;
        [Obsolete]
        public override UtilityLibrary.CommandBars.ToolBarEx[] VratToolbary()
        {
            // Returns null until NactiIkony has run, since the button needs icon 7.
            if (imageListContext == null)
                return null;

            toolbar = new UtilityLibrary.CommandBars.ToolBarEx(UtilityLibrary.CommandBars.BarType.BAR_TYP_RADA, false);
            toolbar.Items.AddRange(new UtilityLibrary.CommandBars.ToolBarItem[]
            {
                new UtilityLibrary.CommandBars.ToolBarItem(imageListContext.Images[7], new EventHandler(OnImportujSR), System.Windows.Forms.Keys.None, StringResource.GetString("strImportFromGroupBudget"))
            });
            // The single button allows a dropdown and runs OnImportujSR when clicked.
            toolbar.Items[0].Style = UtilityLibrary.CommandBars.ToolBarItemStyle.BUTTON_DROPDOWNENABLED;
            return new UtilityLibrary.CommandBars.ToolBarEx[] { toolbar };
        }
        #endregion

        /// <summary>
        /// Creates a new ImageList on each call; the order of Add calls fixes the indexes that the
        /// tree and menus use.
        /// </summary>
        private void NactiIkony()
        {
            imageListContext = new System.Windows.Forms.ImageList();
            imageListContext.Images.Add(Tools.Resource.VratIkonu("modulAspe", "icAkce"));
            imageListContext.Images.Add(Tools.Resource.VratIkonu("modulAspe", "icNovy"));
            imageListContext.Images.Add(Tools.Resource.VratIkonu("modulAspe", "icOdstranit"));
            imageListContext.Images.Add(Tools.Resource.VratIkonu("modulAspe", "icNavrat"));

            //Ikony v treeNodech
            imageListContext.Images.Add(Tools.SdileneObjekty.VratImage("node"));   //4
            imageListContext.Images.Add(Tools.SdileneObjekty.VratImage("minus"));  //5
            imageListContext.Images.Add(Tools.SdileneObjekty.VratImage("plus"));   //6	
            imageListContext.Images.Add(Tools.SdileneObjekty.VratImage("importsr")); //7
        }

        #region Prepinani obsahu
        /// <summary>
        /// Explicit implementations of the module interface that forward to the inherited members.
        /// </summary>
        System.Windows.Forms.Panel Tools.IAspeModul.ZalozkaVlevo => base.ZalozkaVlevo;
        System.Windows.Forms.TabPage[] Tools.IAspeModul.ZalozkyVpravo => base.ZalozkyVpravo;
        Tools.AspeBaseTabControl Tools.IAspeModul.PravyTabControl => base.PravyTabControl;
        Tools.AspeBaseTabControl Tools.IAspeModul.TabControlHlavni { get => base.TabControlHlavni; set => base.TabControlHlavni = value; }

        /// <summary>
        /// Fills the details tab for the given node type: the plan form for the plan root,
        /// otherwise the movement form; graf always receives the plan code and the dates.
        /// </summary>
        private void UdajePrepni(AspeSdilene.Enums.TYP_UZLU typ, int kodPohybu)
        {
            System.Drawing.Size controlSize;
            switch (typ)
            {
                case AspeSdilene.Enums.TYP_UZLU.TYP_INVEST_ZAMER:
                    {
                        if (invZamerControl == null)
                        {
                            invZamerControl = new InvZamer();
                            invZamerControl.Dock = System.Windows.Forms.DockStyle.Top;
                        }

                        // The tab is rebuilt only when the wanted form is not already in it;
                        // rebuilding each time would reset the splitter position.
                        if (!tabIZUdaje.Controls.Contains(invZamerControl))
                        {
                            tabIZUdaje.SuspendLayout();
                            int controlHeight;
                            try
                            {
		                        // Index 2 holds the form currently shown, because the tab is
		                        // always filled in the order graf, splitter, form; its height is
		                        // carried over so switching forms keeps the splitter position.
		                        // With fewer than three controls, as on first use, the plan form
		                        // keeps its own height.
		                        controlHeight = tabIZUdaje.Controls[2].Size.Height;
                            }
                            catch (ArgumentOutOfRangeException)
                            {
                                controlHeight = invZamerControl.Size.Height;
                            }
                            tabIZUdaje.Controls.Clear();

                            // Docking lays out controls from the last added to the first, so the
                            // form takes the top edge, the splitter lies under it, and graf fills
                            // the rest.
                            tabIZUdaje.Controls.Add(graf);
                            tabIZUdaje.Controls.Add(splitterUdaje);
                            invZamerControl.Size = new System.Drawing.Size(invZamerControl.Size.Width, controlHeight);
                            tabIZUdaje.Controls.Add(invZamerControl);
                            tabIZUdaje.ResumeLayout();
                        }

                        invZamerControl.NastavArgumenty(kodZakazky, kodyInvZameru[0]);
                        // graf receives the start and end dates shown in the plan form's pickers.
                        graf.NastavArgumenty(kodyInvZameru[0], invZamer, modulInvesticniZamer, invZamerControl.dateTimePickerZahajeni.Value, invZamerControl.dateTimePickerDokonceni.Value);
                        break;
                    }
                case AspeSdilene.Enums.TYP_UZLU.TYP_VYDAJ:
                case AspeSdilene.Enums.TYP_UZLU.TYP_PRIJEM:
		        default:
                    {
                        // Handles expenses, acceptances and any other type, including roots mapped
                        // to TYP_NEURCITY; arguments are set on the form before it is shown.
                        VytvorFinPohybControl();
                        finPohybControl.NastavArgumenty(typ, kodZakazky, kodyInvZameru[0], kodPohybu);

                        int controlHeight = 0;

                        if (!tabIZUdaje.Controls.Contains(finPohybControl))
                        {
                            tabIZUdaje.SuspendLayout();
                            // Carries over the height of the form at index 2, the same way as the
                            // plan branch, but with no fallback for fewer controls.
                            controlSize = tabIZUdaje.Controls[2].Size;
                            controlHeight = controlSize.Height;
                            tabIZUdaje.Controls.Clear();
                                         
                            tabIZUdaje.Controls.Add(graf);
                            tabIZUdaje.Controls.Add(splitterUdaje);
                            controlSize = finPohybControl.Size;
                            finPohybControl.Size = new System.Drawing.Size(controlSize.Width, controlHeight);
                            tabIZUdaje.Controls.Add(finPohybControl);
                            tabIZUdaje.ResumeLayout();
                        }
                        // graf reads the dates from invZamerControl's pickers, so this branch uses
                        // the plan form even while a movement is shown.
                        graf.NastavArgumenty(kodyInvZameru[0], invZamer, modulInvesticniZamer, invZamerControl.dateTimePickerZahajeni.Value, invZamerControl.dateTimePickerDokonceni.Value);  
                        break;
                    } 
            }
        }

        /// <summary>
        /// Fills the list tab with a grid of rows for the given node type; the grid is reloaded
        /// only when something relevant changed.
        /// </summary>
        private void SeznamPrepni(AspeSdilene.Enums.TYP_UZLU typ, int kodPohybu)
        {
            bool bForce;
            bForce = force;
            // The static flag is copied and cleared at once, so one forced reload is consumed per
            // call.
            force  = false; //nastavením na false otestuji tag property

            // The movement form's arguments are reset, since on this tab the form is used only to
            // look up parent codes.
            if (finPohybControl != null)
            {
                finPohybControl.ResetArgumentu();
            }

            // Reloads when no grid exists yet, when nothing was shown before, when the selected
            // movement or the type differs from the last call, or when forced; for example
            // selecting expense 42 twice in a row loads the grid only once.
            if (grid == null
                || grid.Tag == null
                || Convert.ToInt32(grid.KodVybranehoRadku) != kodPohybu
                || !((AspeSdilene.Enums.TYP_UZLU)grid.Tag == typ)
                || bForce)
            {
                switch (typ)
                {
                    case AspeSdilene.Enums.TYP_UZLU.TYP_INVEST_ZAMER:
                        {
                            // Plan list: a grid definition for the plan type with the
                            // configuration named by the server.
                            gridInvZamer = modulInvesticniZamer.VratIModifiedXGrid(AspeSdilene.Enums.TYP_UZLU.TYP_INVEST_ZAMER);
                            grid.NastavArgumenty(gridInvZamer, modulInvesticniZamer.VratJmenoKonfigurace(typ));
                            tabIZSeznam.Controls.Clear();
                            tabIZSeznam.Controls.Add(grid);

                            grid.GetNextControl(grid, true).Focus();
                            break;
                        }
                    case AspeSdilene.Enums.TYP_UZLU.TYP_VYDAJ:
                        {
                            if (finPohybControl == null)
                            {
                                finPohybControl = new FinPohyb();
                            }

                            // If the grid last showed a movement of the same type, the form is
                            // first pointed at that row and its predecessor code is read.
                            if (Convert.ToInt32(grid.KodVybranehoRadku) > 0
                                && (AspeSdilene.Enums.TYP_UZLU)grid.Tag == typ)
                            {
                                finPohybControl.NastavArgumenty((AspeSdilene.Enums.TYP_UZLU)grid.Tag, kodZakazky, kodyInvZameru[0], Convert.ToInt32(grid.KodVybranehoRadku));
                                finPohybControl.VratKodPredchudce();
                            }
                            
                            finPohybControl.NastavArgumenty(typ, kodZakazky, kodyInvZameru[0], kodPohybu);
                            // The list shows the siblings of the selected movement, so the grid is
                            // asked for the children of its parent; a parent code of -1 becomes 0,
                            // for example a top-level expense lists all top-level expenses.
                            int kodRoditele = finPohybControl.VratKodPredchudce();

                            gridVydaj = modulInvesticniZamer.VratIModifiedXGrid(AspeSdilene.Enums.TYP_UZLU.TYP_VYDAJ, kodRoditele == -1 ? 0 : kodRoditele, kodyInvZameru[0], 0);
                            grid.NastavArgumenty(gridVydaj, modulInvesticniZamer.VratJmenoKonfigurace(typ));
                            tabIZSeznam.Controls.Clear();
                            tabIZSeznam.Controls.Add(grid);

                            // Focus moves to the next control after the grid in tab order.
                            grid.GetNextControl(grid, true).Focus();
                            break;
                        }
                    case AspeSdilene.Enums.TYP_UZLU.TYP_PRIJEM:
                        {
                            if (finPohybControl == null)
                            {
                                finPohybControl = new FinPohyb();
                            }

                            if (Convert.ToInt32(grid.KodVybranehoRadku) > 0
                                && (AspeSdilene.Enums.TYP_UZLU)grid.Tag == typ)
                            {
                                finPohybControl.NastavArgumenty((AspeSdilene.Enums.TYP_UZLU)grid.Tag, kodZakazky, kodyInvZameru[0], Convert.ToInt32(grid.KodVybranehoRadku));
                                finPohybControl.VratKodPredchudce();
                            }

                            finPohybControl.NastavArgumenty(typ, kodZakazky, kodyInvZameru[0], kodPohybu);
                            int kodRoditele = finPohybControl.VratKodPredchudce();

                            gridPrijem = modulInvesticniZamer.VratIModifiedXGrid(AspeSdilene.Enums.TYP_UZLU.TYP_PRIJEM, kodRoditele == -1 ? 0 : kodRoditele, kodyInvZameru[0], 0);
                            grid.NastavArgumenty(gridPrijem, modulInvesticniZamer.VratJmenoKonfigurace(typ));
                            tabIZSeznam.Controls.Clear();
                            tabIZSeznam.Controls.Add(grid);

                            grid.GetNextControl(grid, true).Focus();
                            break;
                        }
                    // Other types, such as roots passed as TYP_NEURCITY, leave the list tab empty.
                    default:
                        tabIZSeznam.Controls.Clear();
                        grid.GetNextControl(grid, true).Focus();
                        break;
                }
            }

            // The type and movement are stored on the grid so the next call can tell whether a
            // reload is needed.
            grid.Tag = typ;
            grid.KodVybranehoRadku = kodPohybu;
        }

        /// <summary>
        /// Routes to the handler for the visible right tab; if neither tab is selected nothing
        /// happens.
        /// </summary>
        private void PrepniMux(AspeSdilene.Enums.TYP_UZLU typ, int kodPohybu)
        {
            if (tcPravy.SelectedTab == tabIZUdaje)
            {
                UdajePrepni(typ, kodPohybu);
            }
            else if (tcPravy.SelectedTab == tabIZSeznam)
            {
                SeznamPrepni(typ, kodPohybu);
            }
        }

        /// <summary>
        /// Maps a node to the type and code the right pane needs: the plan root becomes
        /// TYP_INVEST_ZAMER with code -1, the expense and acceptance roots become TYP_NEURCITY with
        /// their own tag, and other nodes take their type from the nearest root above them, for
        /// example tag 42 under the expense root gives (TYP_VYDAJ, 42).
        /// </summary>
        private void Prepni(System.Windows.Forms.TreeNode node)
        {
            int pom = Convert.ToInt32(node.Tag);
            switch (pom)
            {
                case -3:
                    PrepniMux(AspeSdilene.Enums.TYP_UZLU.TYP_INVEST_ZAMER, -1);
                    break;
                case -1:
                case -2:
                    PrepniMux(AspeSdilene.Enums.TYP_UZLU.TYP_NEURCITY, pom);
                    break;
                default:
                    var typ = TypUzluStromu(node, false);
                    PrepniMux(typ, pom);
                    break;
            }
        }
        #endregion

        #region Component Designer generated code
        /// <summary>
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void DesignerSafe_InitializeComponent()
        {
            System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(modulIZControl));
            this.tabIZUdaje = new System.Windows.Forms.TabPage();
            this.tabIZSeznam = new System.Windows.Forms.TabPage();
            this.tcPravy.SuspendLayout();

            this.tcPravy.Name = "tcPravy";
            this.tcPravy.SelectedIndex = 1;
            this.tcPravy.SelectedTab = this.tabIZSeznam;

		    this.tcPravy.Size = new System.Drawing.Size(781, 640);
            this.tcPravy.TabPages.AddRange(new System.Windows.Forms.TabPage[] { this.tabIZUdaje, this.tabIZSeznam });
		    this.tcPravy.SelectedIndexChanged += new System.EventHandler(this.tcPravy_SelectionChanged);
            
            treeViewStrom.Dock = System.Windows.Forms.DockStyle.Fill;
            treeViewStrom.ImageIndex = -1;
            treeViewStrom.Location = new System.Drawing.Point(0, 0);
            treeViewStrom.Name = "treeViewStrom";
            treeViewStrom.SelectedImageIndex = -1;
            treeViewStrom.Size = new System.Drawing.Size(306, 595);
            treeViewStrom.TabIndex = 0;
            treeViewStrom.MouseUp += new System.Windows.Forms.MouseEventHandler(this.treeViewStrom_MouseUp);
            treeViewStrom.AfterSelect += new System.Windows.Forms.TreeViewEventHandler(this.treeViewStrom_AfterSelect);
            treeViewStrom.BeforeSelect += new System.Windows.Forms.TreeViewCancelEventHandler(this.treeViewStrom_BeforeSelect);
            treeViewStrom.BeforeExpand += new System.Windows.Forms.TreeViewCancelEventHandler(this.treeViewStrom_BeforeExpand);

            this.LevyPanel.Controls.Add(treeViewStrom);

            //
            // tabIZUdaje
            //
            this.tabIZUdaje.Location = new System.Drawing.Point(2, 25);
		    this.tabIZUdaje.Size = new System.Drawing.Size(777, 613);
		    this.tabIZUdaje.Name = "tabIZUdaje";
            this.tabIZUdaje.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tabIZUdaje.TabIndex = 3;
            this.tabIZUdaje.Text = resources.GetString("tabIZUdaje.Title");

            //
            // tabIZSeznam
            //
            this.tabIZSeznam.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
		    this.tabIZSeznam.Location = new System.Drawing.Point(2, 25);
            this.tabIZSeznam.Size = new System.Drawing.Size(777, 613);
		    this.tabIZSeznam.Name = "tabIZSeznam";
            this.tabIZSeznam.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tabIZSeznam.TabIndex = 4;
            this.tabIZSeznam.Text = resources.GetString("tabIZSeznam.Title");

            this.Name = "modulIZControl";
            this.Size = new System.Drawing.Size(800, 624);
            this.tcPravy.ResumeLayout(false);
            
        }

        /// <summary>
        /// Resource-based layout of the same two tabs, applying localized resources, help and
        /// tooltip settings to them and to the inherited controls; the constructor calls
        /// DesignerSafe_InitializeComponent.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(modulIZControl));
            this.tabIZUdaje = new System.Windows.Forms.TabPage();
            this.tabIZSeznam = new System.Windows.Forms.TabPage();
		    this.tcPravy.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.c1CommandDockAspe)).BeginInit();
            this.c1CommandDockAspe.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.c1CommandHolderAspe)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider)).BeginInit();
            this.SuspendLayout();
            // 
            // LevyPanel
            // 
            this.helpProvider.SetShowHelp(this.LevyPanel, ((bool)(resources.GetObject("LevyPanel.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.LevyPanel, resources.GetString("LevyPanel.ToolTipTitle"));
            // 
            // tcPravy
            // 
		    this.tcPravy.Controls.Add(this.tabIZUdaje);
            this.tcPravy.Controls.Add(this.tabIZSeznam);
            this.helpProvider.SetShowHelp(this.tcPravy, ((bool)(resources.GetObject("tcPravy.ShowHelp"))));
            resources.ApplyResources(this.tcPravy, "tcPravy");
            this.toolTip.SetToolTipTitle(this.tcPravy, resources.GetString("tcPravy.ToolTipTitle"));
            // 
            // c1CommandDockAspe
            // 
            this.helpProvider.SetShowHelp(this.c1CommandDockAspe, ((bool)(resources.GetObject("c1CommandDockAspe.ShowHelp"))));
            resources.ApplyResources(this.c1CommandDockAspe, "c1CommandDockAspe");
            this.toolTip.SetToolTipTitle(this.c1CommandDockAspe, resources.GetString("c1CommandDockAspe.ToolTipTitle"));
            // 
            // c1ToolBarModulu
            // 
            this.helpProvider.SetShowHelp(this.c1ToolBarModulu, ((bool)(resources.GetObject("c1ToolBarModulu.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.c1ToolBarModulu, resources.GetString("c1ToolBarModulu.ToolTipTitle"));
            // 
            // MenuPanel
            // 
            this.toolTip.SetToolTipTitle(this.MenuPanel, resources.GetString("MenuPanel.ToolTipTitle"));
            //
            // tabIZUdaje
            //
            this.tabIZUdaje.BackColor = System.Drawing.SystemColors.Control;
            resources.ApplyResources(this.tabIZUdaje, "tabIZUdaje");
            this.tabIZUdaje.Name = "tabIZUdaje";
            this.helpProvider.SetShowHelp(this.tabIZUdaje, ((bool)(resources.GetObject("tabIZUdaje.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.tabIZUdaje, resources.GetString("tabIZUdaje.ToolTipTitle"));
            // 
            // tabIZSeznam
            // 
            this.tabIZSeznam.BackColor = System.Drawing.SystemColors.Control;
            this.tabIZSeznam.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            resources.ApplyResources(this.tabIZSeznam, "tabIZSeznam");
            this.tabIZSeznam.Name = "tabIZSeznam";
            this.helpProvider.SetShowHelp(this.tabIZSeznam, ((bool)(resources.GetObject("tabIZSeznam.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.tabIZSeznam, resources.GetString("tabIZSeznam.ToolTipTitle"));
            // 
            // modulIZControl
            // 
            this.Name = "modulIZControl";
            this.helpProvider.SetShowHelp(this, ((bool)(resources.GetObject("$this.ShowHelp"))));
            resources.ApplyResources(this, "$this");
            this.toolTip.SetToolTipTitle(this, resources.GetString("$this.ToolTipTitle"));
            this.tcPravy.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.c1CommandDockAspe)).EndInit();
            this.c1CommandDockAspe.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.c1CommandHolderAspe)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider)).EndInit();
            this.ResumeLayout(false);
        }
        #endregion

        #region Praca se stromem
        /// <summary>
        /// Changes the selection with both selection handlers detached, so no save, re-sort or pane
        /// switch happens, and reattaches them afterwards.
        /// </summary>
        private void SelectNodeWithBindingDisabled(System.Windows.Forms.TreeNode tn)
        {
            //odregistrace handleru
            treeViewStrom.AfterSelect -= new System.Windows.Forms.TreeViewEventHandler(this.treeViewStrom_AfterSelect);
            treeViewStrom.BeforeSelect -= new System.Windows.Forms.TreeViewCancelEventHandler(this.treeViewStrom_BeforeSelect);

            // Between detaching and reattaching, setting SelectedNode raises no BeforeSelect or
            // AfterSelect handling from this class.
            treeViewStrom.SelectedNode = tn;

            treeViewStrom.AfterSelect += new System.Windows.Forms.TreeViewEventHandler(this.treeViewStrom_AfterSelect);
            treeViewStrom.BeforeSelect += new System.Windows.Forms.TreeViewCancelEventHandler(this.treeViewStrom_BeforeSelect);
        }

        /// <summary>
        /// Sorts the direct children of tn with comp by rebuilding them, then reselects the node
        /// that was selected before if it is among those children; deeper levels are not sorted.
        /// </summary>
        private void PretridObsahTreeNode(System.Windows.Forms.TreeNode tn)
        {
            //reentrant protection
            if (insidePretridObsahTreeNode)
                return;
            // Set before any tree change, and cleared at the end, so nested calls from events
            // raised during the rebuild return at once.
            insidePretridObsahTreeNode = true;

            treeViewStrom.BeginUpdate();

            // Requires a selected node; its text and tag are the keys for restoring the selection
            // after the children are replaced.
            string str = treeViewStrom.SelectedNode.Text;
            int tag = Convert.ToInt32(treeViewStrom.SelectedNode.Tag);
            System.Collections.ArrayList list = new System.Collections.ArrayList();
            System.Collections.IComparer comparer;

            // Each child is recorded with its own children collection, text, tag, icon and
            // expanded state, the only properties the rebuilt nodes get back.
            foreach (System.Windows.Forms.TreeNode node in tn.Nodes)
            {
                SortedArrayObject sao = new SortedArrayObject(node.Text, node.Tag, node.Nodes, node.ImageIndex, node.IsExpanded);
                list.Add(sao);
            }

            comparer = new comp();
            // For example children "Strop" (icon 5), "Zdi" (icon 4) and "Beton" (icon 5) end up as
            // "Zdi", "Beton", "Strop", groups first.
            list.Sort(comparer);

            // Clearing removes the old child nodes from the tree; replacements are created below
            // instead of re-adding them.
            tn.Nodes.Clear();

            foreach (SortedArrayObject sao in list)
            {
                System.Windows.Forms.TreeNode tnew = new System.Windows.Forms.TreeNode();
                tnew.Text = sao.text;
                tnew.ImageIndex = sao.imageIndex;
                tnew.SelectedImageIndex = sao.imageIndex;

                // Grandchildren are moved under the new node, so lazily loaded subtrees keep their
                // contents and placeholders.
                foreach (System.Windows.Forms.TreeNode ttNode in sao.nodes)
                {
                    tnew.Nodes.Add(ttNode);
                }

                tnew.Tag = sao.tag;
                tn.Nodes.Add(tnew);
		
                // Expansion is restored only after the node is in the tree, since a node must be
                // attached before it can be expanded.
                if(sao.isExpanded)
                    tnew.Expand();
            }

            //vyselektovani puvodne vybraneho TreeNodu
            foreach (System.Windows.Forms.TreeNode tempTN in tn.Nodes)
            {

                // Matches on text and tag together; for a freshly added node with tag 0 this finds
                // it by its default name after sorting.
                if (tempTN.Text.CompareTo(str) == 0 && Convert.ToInt32(tempTN.Tag) == tag)
                {
                    SelectNodeWithBindingDisabled(tempTN);
                    break;
                }

            }
            treeViewStrom.EndUpdate();

            // The guard is cleared only on this path, after EndUpdate.
            insidePretridObsahTreeNode = false;
        }

        /// <summary>
        /// rekurzivne hledani treeNodu podle kodu
        /// </summary>
        /// <param name="tn">podstrom</param>
        /// <param name="kod">kod hledaneho Nodu</param>
        /// <returns>nalezeny TreeNode nebo null</returns>
        private System.Windows.Forms.TreeNode HledejPrvekVPodstromu(System.Windows.Forms.TreeNode tn, int kod)
        {

            // Depth-first search in preorder below tn, not including tn itself; returns the first
            // node whose tag converts to kod, or null. Only loaded nodes are searched, and a
            // search for 0 can hit a "*" placeholder.
            foreach (System.Windows.Forms.TreeNode child in tn.Nodes)
            {
                // zda je tento prvek hledany (pokud ano vratit)
                if (Convert.ToInt32(child.Tag) == kod)
                    return child;

                //prohledat strom jehoz korenem je prvek "child"
                if (child.Nodes.Count > 0)
                {
                    System.Windows.Forms.TreeNode result;
                    if ((result = HledejPrvekVPodstromu(child, kod)) != null)
                        return result;
                }
            }
            return null;
        }

        /// <summary>
        /// Wrapper nad HledejPrvekVPodstromu.
        /// </summary>
        /// <param name="kod">kod finančního pohybu</param>
        /// <returns>hledaný TreeNode ve stromu (pokud existuje), jinak null</returns>
        private System.Windows.Forms.TreeNode HledejPrvekPodleKodu(int kod)
        {
            //prohledat od korene stromu
            return HledejPrvekVPodstromu(treeViewStrom.Nodes[0], kod);
        }

        /// <summary>
        /// Tells whether the node is a group, asking the server for the movement interface of the
        /// node's type, the expense interface for expenses and the acceptance interface for
        /// anything else.
        /// </summary>
        private bool JeUzelSkupina(System.Windows.Forms.TreeNode node)
        {
            if (node == null)
                return false;

            AspeServer.Interface.IFinancniPohyb pohyb = TypUzluStromu(node, true) == AspeSdilene.Enums.TYP_UZLU.TYP_VYDAJ
                ? modulInvesticniZamer.VratIFinancniPohybVydaj(Convert.ToInt32(node.Tag), invZamer.kod())
                : modulInvesticniZamer.VratIFinancniPohybPrijem(Convert.ToInt32(node.Tag), invZamer.kod());

            // An unsaved new node (tag 0) has no server record yet, so the flag comes from the
            // first row of the movement form's dataset.
            if (Convert.ToInt32(node.Tag) == 0)
                return Convert.ToBoolean(finPohybControl.data.Tables[0].Rows[0]["skupina"]);
            return pohyb.skupina;
        }

        /// <summary>
        /// Walker
        /// </summary>
        /// <param name="node"></param>
        /// <returns></returns>
        private System.Windows.Forms.TreeNode PredchudceStromu(System.Windows.Forms.TreeNode node)
        {
            // Returns the parent, which is null for a top-level node; any exception also yields
            // null.
            try
            {
                return node.Parent;
            }
            catch
            {
                return null;
            }
        }

        /// <summary>
        /// Finds the node's type by walking up the parents to the first root tag; with
        /// pocitatKorenyJakoPohyb false, the expense and acceptance roots themselves report
        /// TYP_NEURCITY.
        /// </summary>
        private AspeSdilene.Enums.TYP_UZLU TypUzluStromu(System.Windows.Forms.TreeNode node, bool pocitatKorenyJakoPohyb)
        {
            if (node == null)
                return AspeSdilene.Enums.TYP_UZLU.TYP_NEURCITY;

            // Only the two movement roots are affected by the flag; the plan root -3 maps to
            // TYP_INVEST_ZAMER either way.
            if (Convert.ToInt32(node.Tag) == -1 || Convert.ToInt32(node.Tag) == -2)
            {
                if (!pocitatKorenyJakoPohyb)
                    return AspeSdilene.Enums.TYP_UZLU.TYP_NEURCITY;
            }

            // For example a node tagged 42 under a group tagged 17 under the expense root: 42 and
            // 17 match nothing, -1 gives TYP_VYDAJ. A node with no root ancestor returns
            // TYP_NEURCITY.
            do
            {
                if (Convert.ToInt32(node.Tag) == -1)
                    return AspeSdilene.Enums.TYP_UZLU.TYP_VYDAJ;
                if (Convert.ToInt32(node.Tag) == -2)
                    return AspeSdilene.Enums.TYP_UZLU.TYP_PRIJEM;
                if (Convert.ToInt32(node.Tag) == -3)
                    return AspeSdilene.Enums.TYP_UZLU.TYP_INVEST_ZAMER;

                System.Windows.Forms.TreeNode tmp = PredchudceStromu(node);
                node = tmp;
            } while (node != null);
            
            return AspeSdilene.Enums.TYP_UZLU.TYP_NEURCITY;
        }

        /// <summary>
        /// vlozeni fiktivniho prvku, ktery se pritom rozpozna v metode OdstranFiktivniPrvek
        /// </summary>
        /// <param name="node"></param>
        private void VlozFiktivniPrvek(System.Windows.Forms.TreeNode node)
        {
            // A "*" child with tag 0 gives a lazily loaded node its expand button;
            // ExpandujNodePoPrvnimOtevreni removes it and loads the real children on first
            // expansion.
            System.Windows.Forms.TreeNode nodeTemp;
            nodeTemp = new System.Windows.Forms.TreeNode("*");
            nodeTemp.Tag = 0;
            node.Nodes.Add(nodeTemp);
        }

        /// <summary>
        /// odebrani fiktivniho prvku ve metode VlozFiktivniPrvek
        /// </summary>
        /// <param name="n"></param>
        private bool OdstranFiktivniPrvek(System.Windows.Forms.TreeNode n)
        {
            bool fiktivniPrvek = false;

            // Counts as the placeholder only when it is the sole child with tag 0 and text "*";
            // the return value tells the caller this is the first expansion.
            if (n.Nodes.Count == 1 &&
                Convert.ToInt32(n.Nodes[0].Tag) == 0 &&
                n.Nodes[0].Text == "*")
            {
                fiktivniPrvek = true;

                //odstraneni fiktivniho prvku
                n.Nodes[0].Remove();
            }

            return fiktivniPrvek;
        }

        /// <summary>
        /// Zaklada novy Node a vklada ho na konec podstromu stromu <code>node</code>
        /// </summary>
        /// <param name="node">Strom</param>
        /// <param name="name">Jmeno na novem vkladanem prvku</param>
        /// <param name="tag">Tag pouzity u noveho prvku</param>
        /// <param name="ikona">Index ikony v ImageListControl</param>
        /// <returns>Novy Node</returns>
        private System.Windows.Forms.TreeNode VlozPrvekDoStromu(System.Windows.Forms.TreeNode node, string name, int tag, int ikona)
        {
            // Appends a node with the given text, tag and icon to the end of node's children; the
            // caller re-sorts if order matters.
            System.Windows.Forms.TreeNode pom;
            pom = new System.Windows.Forms.TreeNode(name);
            pom.Tag = tag;
            pom.ImageIndex = pom.SelectedImageIndex = ikona;
            // Icon 4 marks groups and roots, which get a placeholder so their children load lazily
            // on first expansion.
            if (ikona == 4)
                VlozFiktivniPrvek(pom);
            // The parent is expanded before the add: if it still has only its placeholder, that
            // expansion loads its real children first. Adding first would leave two children, and
            // OdstranFiktivniPrvek would no longer recognise the placeholder.
            node.Expand();
            node.Nodes.Add(pom);

            return pom;
        }

        /// <summary>
        /// Rebuilds the tree from scratch: a root for the order, plus lazily loaded expense and
        /// acceptance roots, with the root selected at the end.
        /// </summary>
        private void VytvorStrom()
        {
            // Clears any node waiting to be re-sorted by AfterSelect, since its node is about to
            // be discarded.
            treeViewStrom.Tag = null;
            // Reloads the icons and assigns the new list to the tree before any node is added.
            NactiIkony();
            treeViewStrom.BeginUpdate();
            AspeClient.InvesticniZamer.graf.prekresliGraf = true;
            treeViewStrom.ImageList = imageListContext;
            treeViewStrom.ImageIndex = 4;
            treeViewStrom.Nodes.Clear();
            // The root text is "znacka - nazev" from the first row of table r_zakazky; that row
            // must exist.
            treeViewStrom.Nodes.Add(new System.Windows.Forms.TreeNode(
                data.Tables["r_zakazky"].Rows[0]["znacka"].ToString() +
                " - " +
                data.Tables["r_zakazky"].Rows[0]["nazev"].ToString() 
                )
            );
            treeViewStrom.Nodes[0].ImageIndex = treeViewStrom.Nodes[0].SelectedImageIndex = 4;
            // Tag -3 marks the plan root; the two roots below use -1 for expenses and -2 for
            // acceptances, the values TypUzluStromu and Prepni switch on.
            treeViewStrom.Nodes[0].Tag = -3;
            VlozPrvekDoStromu(treeViewStrom.Nodes[0], StringResource.GetString("strExpenses2"),  -1, 4);
            VlozPrvekDoStromu(treeViewStrom.Nodes[0], StringResource.GetString("strAcceptances2"), -2, 4);
            treeViewStrom.Nodes[0].Expand();
            // Selecting the root can raise the selection handlers, which save and switch the right
            // pane to the plan view.
            treeViewStrom.SelectedNode = treeViewStrom.Nodes[0];
            treeViewStrom.EndUpdate();
        }
        #endregion

        #region Praca s gridem
        /// <summary>
        /// Creates the single list grid, with paging and auto-search, and places it in the list
        /// tab.
        /// </summary>
        private void VytvorGrid()
        {
            grid = new AspeClient.SdileneCtrls.MR.XGrid();
            grid.Dock = System.Windows.Forms.DockStyle.Fill;
            grid.PagingEnabled = true;
            grid.PrereadLines = 50;
            grid.AutoSearch = true;
            // The number of decimal places comes from the order's current variant, so VratRozhrani
            // must have run first.
            grid.PocetMistZaTeckou = (int)varianta.VratPoctyDesMistMnozstviZeZakazky();

            /* Vlozeni gridu do okna */
            tabIZSeznam.Controls.Add(grid);
        }
        #endregion
        
        #region Obsluha TreeView
        /// <summary>
        /// expanduje jeden uzel - nacita jeho synovske polozky
        /// </summary>
        /// <param name="n"></param>
        private void ExpandujNodePoPrvnimOtevreni(System.Windows.Forms.TreeNode n)
        {
            // Loads the children of a node on its first expansion only; later expansions find no
            // placeholder and do nothing.
            if (n == null)
                return;

            // Placeholders are removed from every node, but an unsaved group (tag 0) loads nothing
            // because it has no server record yet.
            if (OdstranFiktivniPrvek(n) && Convert.ToInt32(n.Tag) != 0)
            {	
                AspeSdilene.Enums.TYP_UZLU typ = TypUzluStromu(n, true);

                // The roots (negative tags) list the plan's top-level movements of that type.
                // Other nodes list the children of their own movement. An unsaved node (tag 0)
                // has no children yet.
                AspeServer.Interface.IIterator iterator = Convert.ToInt32(n.Tag) < 0
                    ? invZamer.CreateChildIterator(typ)
                    : (typ == AspeSdilene.Enums.TYP_UZLU.TYP_VYDAJ
                        ? modulInvesticniZamer.VratIFinancniPohybVydaj(Convert.ToInt32(n.Tag), invZamer.kod())
                        : modulInvesticniZamer.VratIFinancniPohybPrijem(Convert.ToInt32(n.Tag), invZamer.kod())
                    ).CreateChildIterator();

                while (!iterator.IsDone())
                {
                    AspeServer.Interface.IFinancniPohyb financniPohyb =
                        iterator.CurrentItem() as AspeServer.Interface.IFinancniPohyb;
                    // Groups get icon 4 and so a placeholder of their own; plain movements get 6
                    // for acceptances and 5 for expenses.
                    int nodeIconIndex =
                        financniPohyb.skupina ? 4 : (typ == AspeSdilene.Enums.TYP_UZLU.TYP_PRIJEM ? 6 : 5);
                    // Each child node shows "znacka - nazev" and carries the movement's code as
                    // its tag.
                    VlozPrvekDoStromu(n, $"{financniPohyb.znacka} - {financniPohyb.nazev}", financniPohyb.kod,
                        nodeIconIndex);
                    iterator.Next();
                }
            }
        }

        /// <summary>
        /// Deletes the selected movement after confirmation, then refreshes the right pane for
        /// whatever node is selected afterwards.
        /// </summary>
        private void OnSmazat(object sender, System.EventArgs e)
        {
            SmazPohyb();
            Prepni(treeViewStrom.SelectedNode);
        }

        #region Praca s Menu
        /// <summary>
        /// Builds the "create" submenu: a group item first, then an expense item for nodes under
        /// the expense root or an acceptance item for every other type.
        /// </summary>
        private Crownwood.Magic.Menus.MenuCommand GenerujSubMenuZaloz(System.Windows.Forms.TreeNode node)
        {
            Crownwood.Magic.Menus.MenuCommand zalozit = new Crownwood.Magic.Menus.MenuCommand(StringResource.GetString("strCreate_dots"), imageListContext, 1);
            zalozit.MenuCommands.Add(new Crownwood.Magic.Menus.MenuCommand(StringResource.GetString("strGroup4case"), imageListContext, 4));
            zalozit.MenuCommands[0].Click += new System.EventHandler(OnZalozitSkupinu);

            // Roots count as movements here (second argument true), so the expense root offers
            // "expense" and the acceptance root offers "acceptance".
            switch (TypUzluStromu(node, true))
            {
                case AspeSdilene.Enums.TYP_UZLU.TYP_VYDAJ:
                    zalozit.MenuCommands.Add(new Crownwood.Magic.Menus.MenuCommand(StringResource.GetString("strExpense"), imageListContext, 5));
                    zalozit.MenuCommands[1].Click += new System.EventHandler(OnZalozitNovyVydaj);
                    break;
                case AspeSdilene.Enums.TYP_UZLU.TYP_PRIJEM:
                default:
                    zalozit.MenuCommands.Add(new Crownwood.Magic.Menus.MenuCommand(StringResource.GetString("strAcceptance"), imageListContext, 6));
                    zalozit.MenuCommands[1].Click += new System.EventHandler(OnZalozitNovyPrijem);
                    break;
            }

            return zalozit;
        }

        /// <summary>
        /// Builds the actions submenu, whose only item imports the group budget and is enabled only
        /// when MohuImportovatSR allows it.
        /// </summary>
        private Crownwood.Magic.Menus.MenuCommand GenerujSubMenuAkce(System.Windows.Forms.TreeNode node)
        {
            Crownwood.Magic.Menus.MenuCommand akce = new Crownwood.Magic.Menus.MenuCommand(StringResource.GetString("strActions"), imageListContext, 0);
            akce.MenuCommands.Add(new Crownwood.Magic.Menus.MenuCommand(StringResource.GetString("strImportGroupBudget")));
            akce.MenuCommands[0].Click += new System.EventHandler(OnImportujSR);
            akce.MenuCommands[0].Enabled = MohuImportovatSR;
            return akce;
        }

        /// <summary>
        /// Toolbar version of the create menu for the selected node, plus a return item; the create
        /// submenu is disabled when MohuZalozit is false.
        /// </summary>
        private Crownwood.Magic.Menus.PopupMenu GenerujNabidkuToolbaruZalozit()
        {
            Crownwood.Magic.Menus.PopupMenu menu = new Crownwood.Magic.Menus.PopupMenu();
            menu.MenuCommands.ExtraBackColor = System.Drawing.Color.DarkMagenta;
            menu.MenuCommands.ExtraFont = new System.Drawing.Font("Arial", 10f, System.Drawing.FontStyle.Bold);
            menu.MenuCommands.ExtraText = StringResource.GetString("strIP");

            menu.MenuCommands.Add(GenerujSubMenuZaloz(treeViewStrom.SelectedNode));
            menu.MenuCommands[0].Enabled = MohuZalozit;
            menu.MenuCommands.Add(new Crownwood.Magic.Menus.MenuCommand(StringResource.GetString("strReturn"), imageListContext, 3));
            return menu;
        }

        /// <summary>
        /// Builds the right-click menu for a node; returns null for no node and for the plan root,
        /// and the caller then shows nothing.
        /// </summary>
        private Crownwood.Magic.Menus.PopupMenu GenerujContextMenuStromu(System.Windows.Forms.TreeNode node)
        {
            if (node == null)
                return null;

            Crownwood.Magic.Menus.PopupMenu menu = new Crownwood.Magic.Menus.PopupMenu();
            menu.MenuCommands.ExtraBackColor = System.Drawing.Color.DarkMagenta;
            menu.MenuCommands.ExtraFont = new System.Drawing.Font("Arial", 10f, System.Drawing.FontStyle.Bold);
            menu.MenuCommands.ExtraText = StringResource.GetString("strI_dotProject");

            // The clicked node is selected first, raising the normal selection handling, so the
            // pane and the enabled states below match it.
            if (!node.IsSelected)
                treeViewStrom.SelectedNode = node;

            // This check comes after the selection, so right-clicking the plan root still selects
            // it.
            if (Convert.ToInt32(node.Tag) == -3)
                return null;

            menu.MenuCommands.Add(GenerujSubMenuAkce(node));
            menu.MenuCommands[0].Enabled = true;

            // Item order fixes the indexes used below: 0 actions, 1 create, 2 remove, 3 return.
            menu.MenuCommands.Add(GenerujSubMenuZaloz(node));
            menu.MenuCommands[1].Enabled = MohuZalozit;

            menu.MenuCommands.Add(new Crownwood.Magic.Menus.MenuCommand(StringResource.GetString("strRemove"), imageListContext, 2));
            menu.MenuCommands[2].Click += new System.EventHandler(OnSmazat);
            // Remove is enabled only for saved movements, tag 1 or more.
            menu.MenuCommands[2].Enabled = MohuOdstranit;

            menu.MenuCommands.Add(new Crownwood.Magic.Menus.MenuCommand(StringResource.GetString("strReturn"), imageListContext, 3));
            return menu;
        }

        /// <summary>
        /// Enables First and Previous on every node except the plan root; with no selection the
        /// exception path returns false.
        /// </summary>
        public bool PosunNaPredchozi
        {
            get
            {
                try
                {
                    return Convert.ToInt32(treeViewStrom.SelectedNode.Tag) != -3;
                }
                catch
                {
                    return false;
                }
            }
        }
        
        /// <summary>
        /// Enables Next and Last unless the selected node is already the last visible node in the
        /// tree.
        /// </summary>
        public bool PosunNaDalsi
        {
            get
            {
                System.Windows.Forms.TreeNode tn = treeViewStrom.Nodes[0];

                // Z uzlu, ktery ma synovske prvky, vubec nelezu na Dalsi, ale posouvam se ihned do posledniho syna
                while (tn.LastNode != null && tn.LastNode.Text != "*")
                    tn = tn.LastNode;

                // pokud Prvek zneviditelnen, musi byt viditelny jeho predchudce
                while (!tn.IsVisible && tn.PrevNode != null)
                    tn = tn.Parent;

                try
                {
                    // Compared by tag and type, since an expense and an acceptance can share a
                    // code; for example expense 42 selected while the last visible node is
                    // acceptance 42 still returns true.
                    return Convert.ToInt32(treeViewStrom.SelectedNode.Tag) != Convert.ToInt32(tn.Tag)
                        || TypUzluStromu(tn, false) != TypUzluStromu(treeViewStrom.SelectedNode, false);
                }
                catch
                {
                    return false;
                }
            }
        }
        
        /// <summary>
        /// Creating is allowed under the two movement roots and under unsaved nodes (tags below 1),
        /// or under a group; never under the plan root or with nothing selected.
        /// </summary>
        public bool MohuZalozit
        {
            get
            {
                if (treeViewStrom.SelectedNode == null)
                    return false;

                int tag = Convert.ToInt32(treeViewStrom.SelectedNode.Tag);

                if (tag == -3)
                    return false;

                // JeUzelSkupina asks the server module for the movement, so this getter does a
                // server call on each evaluation for saved nodes.
                if (tag < 1 || JeUzelSkupina(treeViewStrom.SelectedNode))
                    return true;

                return false;
            }
        }

        public bool MohuUlozit => true;

        /// <summary>
        /// Only saved movements (tag 1 or more) can be removed; roots and unsaved nodes cannot, and
        /// no selection returns false via the exception path.
        /// </summary>
        public bool MohuOdstranit
        {
            get
            {
                try
                {
                    return Convert.ToInt32(treeViewStrom.SelectedNode.Tag) >= 1;
                }
                catch
                {
                    return false;
                }
            }
        }

        /// <summary>
        /// Import is allowed on the expense root itself or on an expense group; acceptances, plain
        /// expenses and the plan root are excluded.
        /// </summary>
        public bool MohuImportovatSR
        {
            get
            {
                if (treeViewStrom.SelectedNode == null)
                    return false;

                if (Convert.ToInt32(treeViewStrom.SelectedNode.Tag) == -1)
                    return true;
                if (TypUzluStromu(treeViewStrom.SelectedNode, true) != AspeSdilene.Enums.TYP_UZLU.TYP_VYDAJ)
                    return false;

                if (JeUzelSkupina(treeViewStrom.SelectedNode))
                    return true;

                return false;
            }
        }
        #endregion
        #endregion

        #region Obsluha AspeForm - volani z SpravceAspeForm
        /// <summary>
        /// Returns the server element for the selected saved movement; nothing selected, roots and
        /// unsaved nodes (tag below 1) give null.
        /// </summary>
        public override AspeServer.Interface.IPrvek Aktualni_IPrvek()
        {
            System.Windows.Forms.TreeNode tn = treeViewStrom.SelectedNode;
            int tag  = tn == null ? 0 : Convert.ToInt32(tn.Tag);

            if (tn == null || tag < 1)
                return null;

            // Any type other than expense, including TYP_NEURCITY, is treated as an acceptance.
            return TypUzluStromu(tn, true) != AspeSdilene.Enums.TYP_UZLU.TYP_VYDAJ
                ? (AspeServer.Interface.IPrvek) modulInvesticniZamer.VratIFinancniPohybPrijem(Convert.ToInt32(tn.Tag), invZamer.kod())
                : (AspeServer.Interface.IPrvek) modulInvesticniZamer.VratIFinancniPohybVydaj(Convert.ToInt32(tn.Tag), invZamer.kod());
        }
        #endregion

        #region Praca s objektem finanční pohyb
        /// <summary>
        /// Adds a tree node for an existing expense record; the text is "znacka - nazev" with
        /// trailing spaces trimmed, and groups get icon 4 and therefore a placeholder, which the
        /// import code removes.
        /// </summary>
        private System.Windows.Forms.TreeNode ZalozNovyVydaj(int kod, System.Windows.Forms.TreeNode tn, ref System.Data.DataRow nazevData, bool skupina)
        {
            string newName = $"{nazevData["znacka"].ToString().TrimEnd()} - {nazevData["nazev"].ToString().TrimEnd()}";

            return VlozPrvekDoStromu(tn, newName, kod, skupina ? 4 : 5);
        }
        #endregion

        #region Obsluha zakladani novych financnich pohybu

        /// <summary>
        /// Creates a group under the selected node for expenses or acceptances; for the plan root
        /// or any other type nothing happens.
        /// </summary>
        private void ZalozNovouSkupinu()
        {
            switch (TypUzluStromu(treeViewStrom.SelectedNode, true))
            {
                case AspeSdilene.Enums.TYP_UZLU.TYP_VYDAJ:
                    ZalozNovyVydaj(1);
                    break;
                case AspeSdilene.Enums.TYP_UZLU.TYP_PRIJEM:
                    ZalozNovyPrijem(1);
                    break;
            }
        }

        /// <summary>
        /// Creates the movement form, docked to the top, unless it already exists.
        /// </summary>
        private void VytvorFinPohybControl()
        {
            if (finPohybControl == null)
            {
                finPohybControl = new FinPohyb();
                finPohybControl.Dock = System.Windows.Forms.DockStyle.Top;
            }
        }

        /// <summary>
        /// Creates an expense or, with skupina 1, an expense group under the selected node: a tree
        /// node with tag 0 first, then a new server dataset shown in the movement form.
        /// </summary>
        private void ZalozNovyVydaj(int skupina)
        {

            // Saves the current form before the selection moves to the new node.
            UlozZmeny(false);
            System.Windows.Forms.TreeNode tn = treeViewStrom.SelectedNode;

            // The new node has tag 0 until it is saved; with skupina 1 it gets icon 4 and a
            // placeholder.
            System.Windows.Forms.TreeNode newTN = VlozPrvekDoStromu(tn,
                skupina == 1 ? StringResource.GetString("strGroup_NewGroup") : StringResource.GetString("strExpense_NewExpense"), 0, skupina == 1 ? 4 : 5);
            // Selected without events so no save or pane switch happens before the form has its
            // new data.
            SelectNodeWithBindingDisabled(newTN);

            // Re-sorting the parent rebuilds the node and reselects it by its text and tag 0.
            PretridObsahTreeNode(tn);

            VytvorFinPohybControl();
            // The parent's tag is sent as the parent code, so under the expense root the value is
            // -1.
            finPohybControl.data = modulInvesticniZamer.ZalozFinancniPohybVydaj(
                kodZakazky,
                kodyInvZameru[0],
                Convert.ToInt32(tn.Tag),
                skupina);

            // Forces the next list-tab reload, then shows the new record with code -1 and records
            // the type in udajeControl.
            force = true;
            PrepniMux(udajeControl = AspeSdilene.Enums.TYP_UZLU.TYP_VYDAJ, -1);
        }

        /// <summary>
        /// Same steps as the expense version, using the acceptance text, icon 6 and the acceptance
        /// creation call on the server.
        /// </summary>
        private void ZalozNovyPrijem(int skupina)
        {
            UlozZmeny(false);

            System.Windows.Forms.TreeNode tn = treeViewStrom.SelectedNode;
            System.Windows.Forms.TreeNode newTN = VlozPrvekDoStromu(tn,
                skupina == 1 ? StringResource.GetString("strGroup_NewGroup") : StringResource.GetString("strAcceptance_NewAcceptance"), 0, skupina == 1 ? 4 : 6);

            SelectNodeWithBindingDisabled(newTN);

            PretridObsahTreeNode(tn);

            VytvorFinPohybControl();
            finPohybControl.data = modulInvesticniZamer.ZalozFinancniPohybPrijem(
                kodZakazky,
                kodyInvZameru[0],
                Convert.ToInt32(tn.Tag),
                skupina);

            force = true;
            PrepniMux(udajeControl = AspeSdilene.Enums.TYP_UZLU.TYP_PRIJEM, -1);
        }
        
        /// <summary>
        /// Deletes the selected node after asking the user.
        /// </summary>
        private void SmazPohyb()
        {
            SmazPohyb(treeViewStrom.SelectedNode, false);
        }
     
        /// <summary>
        /// Deletes the movement behind tn; with force true no confirmation is asked. Nodes with
        /// negative tags (roots and plan) are ignored.
        /// </summary>
        private void SmazPohyb(System.Windows.Forms.TreeNode tn, bool force)
        {
            if (Convert.ToInt32(tn.Tag) < 0)
                return;

            System.Windows.Forms.DialogResult result;
            // Confirmation defaults to Yes; any answer other than Yes leaves everything unchanged.
            if (!force)
            {
                string sMessage = StringResource.GetString("strReallyDelete");
                string sTitle = StringResource.GetString("strDeleteFinanceMovement");
                System.Windows.Forms.MessageBoxButtons buttons = System.Windows.Forms.MessageBoxButtons.YesNo;

                result = System.Windows.Forms.MessageBox.Show(this, sMessage, sTitle, buttons, System.Windows.Forms.MessageBoxIcon.Question, System.Windows.Forms.MessageBoxDefaultButton.Button1,    System.Windows.Forms.MessageBoxOptions.RightAlign);
            }
            else
            {
                result = System.Windows.Forms.DialogResult.Yes;
            }
            if (result == System.Windows.Forms.DialogResult.Yes)
            {   
                // Roots count as movements here, so the type comes from the nearest root above the
                // node.
                switch (TypUzluStromu(tn, true))
                {
                    case AspeSdilene.Enums.TYP_UZLU.TYP_VYDAJ:
                        {
                            // The server record is removed first, then the tree is updated to
                            // match.
                            modulInvesticniZamer.VratIFinancniPohybVydaj(Convert.ToInt32(tn.Tag), kodyInvZameru[0]).SmazPrvek();

                            // Selecting the parent raises the selection handlers; UpdateTree then
                            // rebuilds the whole tree, which means node references held by callers
                            // no longer point into the tree.
                            treeViewStrom.SelectedNode = tn.Parent;
                            UpdateTree();
                            Prepni(treeViewStrom.SelectedNode);
                        }
                        break;
                    case AspeSdilene.Enums.TYP_UZLU.TYP_PRIJEM:
                        {
                            modulInvesticniZamer.VratIFinancniPohybPrijem(Convert.ToInt32(tn.Tag), kodyInvZameru[0]).SmazPrvek();

                            treeViewStrom.SelectedNode = tn.Parent;
                            // Acceptances are only removed from the tree, without a rebuild, so
                            // other nodes stay valid.
                            tn.Remove();
                        }
                        break;
                }
            }
        }

        #region Import z Rozpoctu stavby
        /// <summary>
        /// Runs the group-budget import under the selected node and reports the result in a message
        /// box; any exception becomes the message text with a stop icon.
        /// </summary>
        private void ProvedImportSR()
        {
            object[][] oznacene = grid.VratOznacene;

            string message = StringResource.GetString("strOperationCompletedSuccessfully");
            string title = StringResource.GetString("strGB_ImportResult");
            System.Windows.Forms.MessageBoxButtons buttons = System.Windows.Forms.MessageBoxButtons.OK;
            System.Windows.Forms.MessageBoxIcon icon = System.Windows.Forms.MessageBoxIcon.Asterisk;

            // Saves first so the import works against stored data.
            UlozZmeny(false);
            try
            {
                ImportujSR(treeViewStrom.SelectedNode);
            }
            catch (Exception e)
            {
                message = e.Message;
                icon    = System.Windows.Forms.MessageBoxIcon.Stop;
            }

            System.Windows.Forms.MessageBox.Show(this, message, title, buttons, icon, System.Windows.Forms.MessageBoxDefaultButton.Button1, System.Windows.Forms.MessageBoxOptions.RightAlign);
        }

        /// <summary>
        /// Returns the tree node of an earlier import, or null when the server reports none (-1) or
        /// when that node is not currently loaded in the tree.
        /// </summary>
        private System.Windows.Forms.TreeNode ExistujeImportSR()
        {
            int kodKorene = modulInvesticniZamer.VratKodKoreneImportuSR(kodyInvZameru[0]);
            if (kodKorene == -1)
                return null;
            return HledejPrvekPodleKodu(kodKorene);
        }

        /// <summary>
        /// Returns the row indexes in vds.POL whose k_predch points at the row at pozicePolozky,
        /// scanning every row, so a full import is quadratic in the row count.
        /// </summary>
        private System.Collections.ArrayList VratPoziceNaslednikuPolozkySR(int pozicePolozky, 
            ref AspeShared.Vypocet_KVSR.SR.VypocetniDataset_SR vds)
        {
            System.Collections.ArrayList res = new System.Collections.ArrayList();
            object pozice = vds.POL.Rows[pozicePolozky]["kod"];
            for (int i = 0; i < vds.POL.Rows.Count; i++)
            {
                object predch = vds.POL.Rows[i]["k_predch"];
                // Equals on boxed values fails when the types differ; for example kod boxed as int
                // 5 and k_predch as long 5 are not equal, so the code then compares both as Int32.
                if (pozice.Equals(predch))
                    res.Add(i);
                else
                {
// Values that cannot be converted, such as DBNull for a root row, throw and are skipped without
// adding the row.
try
{
int k_pozice = Convert.ToInt32(pozice);
try
{
int k_predch = Convert.ToInt32(predch);
if (k_pozice == k_predch)
res.Add(i);
}
catch
{
}
}
catch
{
}
                }
            }
            return res;
        }

        /// <summary>
        /// Recursively creates expense records and tree nodes for the given budget rows, placing
        /// each under predchazejici on the server and under tn in the tree.
        /// </summary>
        private void VlozNaslednikyPolozkySR(ref System.Windows.Forms.TreeNode tn, int predchazejici, 
            ref AspeShared.Vypocet_KVSR.SR.VypocetniDataset_SR vds, ref System.Collections.ArrayList kody,
            int k_sr)
        {
            foreach (int pozice in kody)
            {
                System.Collections.ArrayList potomci = VratPoziceNaslednikuPolozkySR(
                    pozice, ref vds);

                // data z vds o prirazene SR
                System.Data.DataRow p = vds.POL.Rows[pozice];
                
                // jmeno SR
                string[] colNames = new string[] { "znacka", "nazev" };
                // The item's name is looked up in c_sr_typy by its k_typ_sr; the first row of the
                // result must exist.
                string condition = string.Format("kod='{0}'", p["k_typ_sr"]);
                System.Data.DataSet nazevData = modulInvesticniZamer.VratDataTabulky(
                    "c_sr_typy", colNames, condition);

                // dataset noveho vydaje
                System.Data.DataSet vydaj = modulInvesticniZamer.ZalozFinancniPohybVydaj(
                    kodZakazky, kodyInvZameru[0], predchazejici, (potomci.Count > 0) ? 1 : 0);
                // The record is filled from the budget: name, the budget key k_pol_sr, the price
                // from column oc, and the start and end dates of the order's variant.
                vydaj.Tables[0].Rows[0]["znacka"] = nazevData.Tables[0].Rows[0]["znacka"];
                vydaj.Tables[0].Rows[0]["nazev"] = nazevData.Tables[0].Rows[0]["nazev"];
                vydaj.Tables[0].Rows[0]["k_pol_sr"] = k_sr;
                vydaj.Tables[0].Rows[0]["cena"]     = vds.POL.Rows[pozice]["oc"];
                vydaj.Tables[0].Rows[0]["zahajeni"] = data.Tables["r_zakazky_var"].Rows[0]["zahajeni"];
                vydaj.Tables[0].Rows[0]["dokonceni"]= data.Tables["r_zakazky_var"].Rows[0]["dokonceni"];
                vydaj.Tables[0].Rows[0]["typ_vydaj"]= 1;    /* investicni */
                // Saving returns the new record's code, which becomes the parent code for this
                // row's children.
                int novyKodVydaj = modulInvesticniZamer.UlozZalozenouVetu(vydaj);

                // vlozit uzel do stromu
                System.Data.DataRow nazevDS = nazevData.Tables[0].Rows[0];
                // Rows with children become groups (icon 4), so their placeholder is removed next;
                // their children are added directly instead of loading lazily.
                System.Windows.Forms.TreeNode novy = ZalozNovyVydaj(novyKodVydaj,
                    tn, ref nazevDS, (potomci.Count == 0) ? false : true);

                // odstranit fiktivni prvek
                OdstranFiktivniPrvek(novy);

                // Descends into the children, for example root items A and B with A having A1 and
                // A2 give A (group) with A1 and A2 below it, then B.
                if (potomci.Count > 0)
                {
                    VlozNaslednikyPolozkySR(ref novy, novyKodVydaj, ref vds, ref potomci, k_sr);
                }
            }
        }

        /// <summary>
        /// Imports the variant's group budget as a tree of expense records under node: one top
        /// group named after the budget, then one expense or group per budget item below it.
        /// </summary>
        private void ImportujSR(System.Windows.Forms.TreeNode node)
        {
            System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.WaitCursor;

            int k_sr; // klic pouziteho SR

            // jmeno uvozeneho SR
            string[] colNames = new string[] { "znacka", "nazev" };
            string condition;

            // zjistit K_SR pozadovaneho rozpoctu
            k_sr = Convert.ToInt32(data.Tables["r_zakazky_var"].Rows[0]["k_sr"]);

            // rozbalit uzel
            node.Expand();

            // import stavby rozpoctou do datasetu
            AspeShared.Vypocet_KVSR.SR.VypocetniDataset_SR vds =
                new AspeShared.Vypocet_KVSR.SR.VypocetniDataset_SR();
            // The out parameter replaces the dataset created just above, so vds holds the
            // variant's budget rows.
            varianta.SR_VytvorVypocetniDataset(out vds);

            // jmeno SR
            condition = string.Format("kod='{0}'", k_sr);
            System.Data.DataSet nazevData = modulInvesticniZamer.VratDataTabulky(
                "c_sr_seznam", colNames, condition);

            // predchozi vymazani stavajiciho SR
            System.Windows.Forms.TreeNode puvodni;
            // If an earlier import exists, the user must agree to replace it; answering No
            // restores the cursor and imports nothing.
            if ((puvodni = ExistujeImportSR()) != null)
            {
                string zprava = StringResource.GetString("strPreviouslyImportedGroupBudgetFound");
                string titulek = StringResource.GetString("strUpdate");
                System.Windows.Forms.MessageBoxButtons buttons = System.Windows.Forms.MessageBoxButtons.YesNo;
                if (System.Windows.Forms.MessageBox.Show(this, zprava, titulek, buttons, System.Windows.Forms.MessageBoxIcon.Question, System.Windows.Forms.MessageBoxDefaultButton.Button1, System.Windows.Forms.MessageBoxOptions.RightAlign) == System.Windows.Forms.DialogResult.No)
                {
                    // kliknuti na "Ne"
                    System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.Default;
                    return;
                }

                // When the earlier import is itself the target, the new one goes under its parent,
                // since the old node is about to be deleted.
                if (puvodni == node)
                    node = puvodni.Parent;
                int kodUzlu = Convert.ToInt32(node.Tag);
                // Forced delete without a second question; the expense delete rebuilds the tree,
                // which is why node is looked up again below.
                SmazPohyb(puvodni, true);
                // Deleting an expense rebuilds the tree, so the target node is looked up again.
                System.Windows.Forms.TreeNode vydaje = HledejPrvekPodleKodu(-1);
                node = kodUzlu == -1 ? vydaje : (HledejPrvekVPodstromu(vydaje, kodUzlu) ?? node);
                AspeClient.InvesticniZamer.graf.prekresliGraf = true;
            }

            // dataset noveho vydaje
            System.Data.DataSet vydaj = modulInvesticniZamer.ZalozFinancniPohybVydaj(
                kodZakazky, kodyInvZameru[0], 0, 1);
            // The top record is a group named after the budget, created with parent code 0 and
            // tagged with the budget key k_pol_sr.
            vydaj.Tables[0].Rows[0]["znacka"]   = nazevData.Tables[0].Rows[0]["znacka"];
            vydaj.Tables[0].Rows[0]["nazev"]    = nazevData.Tables[0].Rows[0]["nazev"];
            vydaj.Tables[0].Rows[0]["k_pol_sr"] = k_sr;
            // The returned code is the parent code for the first level of imported items.
            int k_vydaj = modulInvesticniZamer.UlozZalozenouVetu(vydaj);

            // zejmeno pro Rozpocet stavby, proto bude tento vydaj jako skupina
            System.Data.DataRow sorDS = nazevData.Tables[0].Rows[0];
            // Added to the tree as a group; its placeholder is removed next because its children
            // are inserted directly.
            System.Windows.Forms.TreeNode novy = ZalozNovyVydaj(k_vydaj, node, ref sorDS, true);

            // odstranit fiktivni prvek
            OdstranFiktivniPrvek(novy);

            // hledat korenovy prvek SR
            int koren = -1;
            // The budget root is the first row whose k_predch is DBNull; its children form the
            // first level, and the root row itself is represented by the top group.
            for (int i = 0; i < vds.POL.Rows.Count; i++)
            {
                if (vds.POL.Rows[i]["k_predch"] == System.DBNull.Value)
                {
                    koren = i;
                    break;
                }
            }
            // A budget with no root row aborts the import; ProvedImportSR shows the exception's
            // message.
            if (koren == -1)
                throw new Exception(StringResource.GetString("strRootOf_GB_TreeNotFoundException"));

            // zakladat prvky stromu SR
            System.Collections.ArrayList kody = VratPoziceNaslednikuPolozkySR(koren,
                ref vds);
            // Creates every item below the budget root recursively, in both the database and the
            // tree.
            VlozNaslednikyPolozkySR(ref novy, k_vydaj, ref vds, ref kody, k_sr);

            // setrideni vlozeneho stromu
            PretridObsahTreeNode(novy);

            // vybrat vlozeny strom
            treeViewStrom.AfterSelect -= new System.Windows.Forms.TreeViewEventHandler(this.treeViewStrom_AfterSelect);
            // The new group is selected with the selection handlers detached, so no save or pane
            // switch runs; this is the same sequence as SelectNodeWithBindingDisabled.
            treeViewStrom.BeforeSelect -= new System.Windows.Forms.TreeViewCancelEventHandler(this.treeViewStrom_BeforeSelect);
            treeViewStrom.SelectedNode = novy;
            treeViewStrom.AfterSelect += new System.Windows.Forms.TreeViewEventHandler(this.treeViewStrom_AfterSelect);
            treeViewStrom.BeforeSelect += new System.Windows.Forms.TreeViewCancelEventHandler(this.treeViewStrom_BeforeSelect);

            AspeClient.InvesticniZamer.graf.prekresliGraf = true;
            System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.Default;
        }
        
        /// <summary>
        /// Click handler of the toolbar button and the context-menu item; both lead to the same
        /// import.
        /// </summary>
        private void OnImportujSR(object sender, EventArgs e)
        {
            ProvedImportSR();
        }

        
        #endregion

        #endregion

        #region Obsluha udalosti aplikace
        /// <summary>
        /// Saves before loading, then fills the node's children inside BeginUpdate with a wait
        /// cursor; the cursor is restored before EndUpdate.
        /// </summary>
        private void treeViewStrom_BeforeExpand(object sender, System.Windows.Forms.TreeViewCancelEventArgs e)
        {
            System.Windows.Forms.TreeNode tn = e.Node;
            UlozZmeny(false);
            System.Windows.Forms.Cursor origCursor = System.Windows.Forms.Cursor.Current;
            System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.WaitCursor;
            treeViewStrom.BeginUpdate();
            ExpandujNodePoPrvnimOtevreni(tn);
            System.Windows.Forms.Cursor.Current = origCursor;
            treeViewStrom.EndUpdate();
        }

        private void treeViewStrom_MouseUp(object sender,
            System.Windows.Forms.MouseEventArgs e)
        {
            // Only the right button opens a menu; saving first keeps the edited form's data before
            // the menu's selection change.
            if (e.Button == System.Windows.Forms.MouseButtons.Right)
            {
                UlozZmeny(false);

                System.Windows.Forms.TreeNode tn = treeViewStrom.GetNodeAt(e.X, e.Y);

                Crownwood.Magic.Menus.PopupMenu menu = GenerujContextMenuStromu(tn);
                // A null menu (empty area or plan root) shows nothing.
                menu?.TrackPopup(treeViewStrom.PointToScreen(new System.Drawing.Point(e.X, e.Y)));
            }
        }

        /// <summary>
        /// Menu handlers create a plain expense or acceptance (0) or a group.
        /// </summary>
        private void OnZalozitNovyVydaj(object sender, System.EventArgs e)
        {
            ZalozNovyVydaj(0);
        }

        private void OnZalozitNovyPrijem(object sender, System.EventArgs e)
        {
            ZalozNovyPrijem(0);
        }

        private void OnZalozitSkupinu(object sender, System.EventArgs e)
        {
            ZalozNovouSkupinu();
        }

        /// <summary>
        /// After a selection change, re-sorts the siblings of a node whose save was recorded in the
        /// tree's Tag, then updates the right pane.
        /// </summary>
        private void treeViewStrom_AfterSelect(object sender, System.Windows.Forms.TreeViewEventArgs e)
        {
            // Tag is cleared before sorting, so the re-sort happens once per save even though
            // PretridObsahTreeNode reselects nodes.
            if (treeViewStrom.Tag != null)
            {
                System.Windows.Forms.TreeNode tn = (System.Windows.Forms.TreeNode)treeViewStrom.Tag;
                treeViewStrom.Tag = null;
                if (tn.Parent != null)
                    PretridObsahTreeNode(tn.Parent);
            }

            Prepni(treeViewStrom.SelectedNode);
        }

        /// <summary>
        /// Saving is skipped when the node being selected is already the current one, for example
        /// when the same node is clicked again.
        /// </summary>
        private void treeViewStrom_BeforeSelect(object sender, System.Windows.Forms.TreeViewCancelEventArgs e)
        {
            // Jen ukladame pred zmenou zakazky
            if (e.Node != treeViewStrom.SelectedNode)
                UlozZmeny(false);
        }

        /// <summary>
        /// Saves the current pane before switching tabs, records the tab, and redraws the new tab
        /// for the selected node.
        /// </summary>
        private void tcPravy_SelectionChanged(object sender, System.EventArgs e)
        {
            UlozZmeny(false);

            if (tcPravy.SelectedTab == this.tabIZUdaje)
                selectedTab = RIGHT_TAB.TAB_UDAJE;
            else
                selectedTab = RIGHT_TAB.TAB_SEZNAM;

            // Unlike Prepni, this passes the raw tag as the movement code, so for the plan root
            // the code is -3 instead of -1.
            if (treeViewStrom.Nodes.Count > 0)
                PrepniMux(TypUzluStromu(treeViewStrom.SelectedNode, false), Convert.ToInt32(treeViewStrom.SelectedNode.Tag));
        }

        /// <summary>
        /// Fills the toolbar dropdowns with commands tagged "izs", "izv", "izp" and "izi", which
        /// OnToolBarButtonClicked dispatches.
        /// </summary>
        private void AppToolBar_OnToolBarButtonMenuExpandingEvent(object sender, Tools.ToolBarButtonMenuEventArgs tbbc)
        {
            switch (tbbc.Button)
            {
                case Tools.ToolBarButton.TLACITKO_MENU_ZALOZIT:
                {
                    // Nothing is added when creation is not allowed or the node has no movement
                    // type, for example the plan root.
                    if (!MohuZalozit || TypUzluStromu(treeViewStrom.SelectedNode, true) == AspeSdilene.Enums.TYP_UZLU.TYP_NEURCITY)
                        break;
                    switch (TypUzluStromu(treeViewStrom.SelectedNode, true))
                    {
                        case AspeSdilene.Enums.TYP_UZLU.TYP_VYDAJ:
                            tbbc.AddCommand(new Tools.ToolBarButtonCommand(StringResource.GetString("strGroup4case"), "izs"));
                            tbbc.AddCommand(new Tools.ToolBarButtonCommand(StringResource.GetString("strExpense"), "izv"));
                            break;
                        case AspeSdilene.Enums.TYP_UZLU.TYP_PRIJEM:
                            tbbc.AddCommand(new Tools.ToolBarButtonCommand(StringResource.GetString("strGroup4case"), "izs"));
                            tbbc.AddCommand(new Tools.ToolBarButtonCommand(StringResource.GetString("strAcceptance"), "izp"));
                            break;
                    }
                    break;
                }
                case Tools.ToolBarButton.TLACITKO_MENU_AKCE:
                    // The actions dropdown offers the import only where MohuImportovatSR allows
                    // it.
                    if (MohuImportovatSR)
                        tbbc.AddCommand(new Tools.ToolBarButtonCommand(StringResource.GetString("strImportGroupBudget"), "izi"));
                    break;
            }
        }

        /// <summary>
        /// Plain buttons arrive with a null Tag and are told apart by button type; dropdown
        /// commands carry the string tag given in the menu-expanding handler.
        /// </summary>
        private void OnToolBarButtonClicked(object sender, Tools.ToolBarButtonEventArgs tbbc)
        {
            if (tbbc.Tag == null)
            {
                switch (tbbc.Button)
                {
                    case Tools.ToolBarButton.TLACITKO_DALSI_STRANKA:
                        // Moves to the next visible node; selection events save the old node and
                        // switch the pane as for a click.
                        treeViewStrom.SelectedNode = treeViewStrom.SelectedNode.NextVisibleNode;
                        break;
                    case Tools.ToolBarButton.TLACITKO_PRVNI_STRANKA:
                        treeViewStrom.SelectedNode = treeViewStrom.Nodes[0];
                        break;
                    case Tools.ToolBarButton.TLACITKO_PREDCHOZI_STRANKA:
                        // The try block covers the case with no selection; errors are ignored and
                        // the selection is unchanged.
                        try
                        {
                            treeViewStrom.SelectedNode = treeViewStrom.SelectedNode.PrevVisibleNode;
                        }
                        catch { }
                        break;
                    case Tools.ToolBarButton.TLACITKO_POSLEDNI_STRANKA:
                    {
                        // Finds the last visible node the same way as PosunNaDalsi: follow last
                        // children down past placeholders, then climb while the node is hidden.
                        System.Windows.Forms.TreeNode tn = treeViewStrom.Nodes[0];

                        // Z uzlu, ktery ma synovske prvky, vubec nelezu na Dalsi, ale posouvam se ihned do posledniho syna
                        while (tn.LastNode != null && tn.LastNode.Text != "*")
                            tn = tn.LastNode;

                        // pokud Prvek zneviditelnen, musi byt viditelny jeho predchudce
                        while (!tn.IsVisible && tn.PrevNode != null)
                            tn = tn.Parent;

                        treeViewStrom.SelectedNode = tn;
                        break;
                    }
                    case Tools.ToolBarButton.TLACITKO_MENU_ZALOZIT:
                    {
                        Crownwood.Magic.Menus.PopupMenu popupMenu = GenerujNabidkuToolbaruZalozit();
                        popupMenu?.TrackPopup(System.Windows.Forms.Cursor.Position);
                        break;
                    }
                    case Tools.ToolBarButton.TLACITKO_ODSTRANIT:
                        OnSmazat(null, null);
                        break;
                    // Saves, rebuilds the tree from the server and shows the root again, dropping
                    // all expansion state.
                    case Tools.ToolBarButton.TLACITKO_PREKRESLIT_STROM:
                        UlozZmeny(false);
                        VytvorStrom();
                        Prepni(treeViewStrom.SelectedNode);
                        break;
                    // Forced save of the current form, then a redraw of the pane for the same
                    // node.
                    case Tools.ToolBarButton.TLACITKO_ULOZIT:
                        UlozZmeny(true);
                        Prepni(treeViewStrom.SelectedNode);
                        break;
                }
            }
            else
            {
                // Dropdown commands: "izi" imports, "izp" and "izv" create a plain acceptance or
                // expense, and "izs" creates a group.
                switch ((string)tbbc.Tag)
                {
                    case "izi":
                        // import skupinoveho rozpoctu
                        ProvedImportSR();
                        break;
                    case "izp":
                        // zalozit novy prijem
                        ZalozNovyPrijem(0);
                        break;
                    case "izv":
                        // zalozit novy vydaj
                        ZalozNovyVydaj(0);
                        break;
                    case "izs":
                        // zalozit novou skupinu
                        ZalozNovouSkupinu();
                        break;
                }
            }
        }

        /// <summary>
        /// Recomputes every toolbar button state on each idle pass from the navigation and
        /// permission properties; MohuZalozit and MohuImportovatSR can call the server through
        /// JeUzelSkupina each time.
        /// </summary>
        private void App_Idle(object sender, System.EventArgs e)
        {
            Tools.SdileneObjekty.AppToolBar.EnableToolBarButton(Tools.ToolBarButton.TLACITKO_PRVNI_STRANKA, this.PosunNaPredchozi);
            Tools.SdileneObjekty.AppToolBar.EnableToolBarButton(Tools.ToolBarButton.TLACITKO_PREDCHOZI_STRANKA, this.PosunNaPredchozi);
            Tools.SdileneObjekty.AppToolBar.EnableToolBarButton(Tools.ToolBarButton.TLACITKO_DALSI_STRANKA, this.PosunNaDalsi);
            Tools.SdileneObjekty.AppToolBar.EnableToolBarButton(Tools.ToolBarButton.TLACITKO_POSLEDNI_STRANKA, this.PosunNaDalsi);

            Tools.SdileneObjekty.AppToolBar.EnableToolBarButton(Tools.ToolBarButton.TLACITKO_MENU_ZALOZIT, this.MohuZalozit);
            Tools.SdileneObjekty.AppToolBar.EnableToolBarButton(Tools.ToolBarButton.TLACITKO_ULOZIT, this.MohuUlozit);
            Tools.SdileneObjekty.AppToolBar.EnableToolBarButton(Tools.ToolBarButton.TLACITKO_ODSTRANIT, this.MohuOdstranit);
            if (toolbar != null)
                toolbar.Items[0].Enabled = MohuImportovatSR;
        }
        #endregion
    }
}
