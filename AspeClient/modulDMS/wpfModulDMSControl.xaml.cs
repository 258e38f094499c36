/*
 * Hosts the document-management module inside the main application window and connects the
 * toolbar, the document list (dokumenty1), the detail view (detail1) and the directory tree. The
 * constructor calls StartModul, which hooks the handlers, fetches the module and runs Init; Init
 * checks CLR support, prepares the window and child controls, then waits for Loaded. Page_Loaded
 * finishes the UI wiring and calls initData, which builds the tree controller and the directory
 * and document helpers and triggers the first refresh. Toolbar and menu actions are delegated to
 * those helpers, and their Saved events come back here to refresh the tree, reselect items or
 * switch tabs. Shared state lives in the static Selections plus the view style and sort fields
 * here, and closing the main window runs StopModul to unhook handlers and release the license and
 * the module.
 */
using System;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Input;
using System.Windows.Interop;
using System.Windows.Markup;
using System.Windows.Media;
using System.Windows.Media.Imaging;
using Aldemex.Dms.BusinessLayer;
using Aldemex.Dms.BusinessLayer.BusinessObjects;
using Aldemex.Dms.BusinessLayer.Classes;
using Aldemex.Dms.Shared.DataTransferObjects;
using AspeClient.modulDMS.Detail;
using AspeClient.modulDMS.Resources;
using QuareNia.Tools;
using static AspeClient.Tools.SdileneObjekty;
using AspeClient.Tools;
using AspeServer.Interface;
using AspeSdilene.Enums;
using Aldemex.Dms.Shared.Enums;
using WpfAspeControls;
using MenuItem = System.Windows.Controls.MenuItem;
using TextBox = System.Windows.Controls.TextBox;
using ToolBar = System.Windows.Controls.ToolBar;

namespace AspeClient.modulDMS
{
    public partial class wpfModulDMSControl : UserControl
    {
        /// <summary>
        /// Static so the single module instance obtained at start is shared; StopModul releases it
        /// through ModulASPESpravce.
        /// </summary>
        public static IModulDMS modulDMS;
        /// <summary>
        /// Filled from the init data in initData and handed to the DirectoryHelper and
        /// DocumentHelper constructors.
        /// </summary>
        private UserDto workingUser;
        /// <summary>
        /// The tree controller and both helpers stay null until initData runs from Page_Loaded, so
        /// handlers that use them only work after the control has loaded.
        /// </summary>
        private DirectoryTreeController dirTreeController;
        private DirectoryHelper dirHelper;
        private DocumentHelper docHelper;
        /// <summary>
        /// Backing field for HlavniWindow. testCLR clears it when the module cannot run.
        /// </summary>
        private AspeWindow _hlavniWindow;
        /// <summary>
        /// One-shot code of a directory just created. dirHelper_OnDirectorySaved sets it, and
        /// dirTreeController_OnTreeCreated selects that directory after the rebuild and then resets
        /// the field to null.
        /// </summary>
        private int? newDirectoryCode = null;

        /// <summary>
        /// Current sort column and direction. The sorting menu changes them and reloads the list;
        /// they are exposed through the public properties below.
        /// </summary>
        private ListOrderBy actualListOrderBy;
        private ListOrderDirection actualListOrderDirection;

        /// <summary>
        /// Always reports the DMS module type, whatever the state of the control.
        /// </summary>
        public TYP_MODULU TypModulu { get { return TYP_MODULU.DMS; } }

        public UserDto WorkingUser
        {
            get { return workingUser; }
            set { workingUser = value; }
        }

        public DocumentHelper DocHelper
        {
            get { return docHelper; }
            set { docHelper = value; }
        }

        public DirectoryHelper DirHelper
        {
            get { return dirHelper; }
            set { dirHelper = value; }
        }

        public DirectoryTreeController DirTreeController
        {
            get { return dirTreeController; }
            set { dirTreeController = value; }
        }

        public ucHledani Hledani
        {
            get { return _hledani; }
        }

        /// <summary>
        /// Assigning a non-null window also registers this control with it through
        /// nastavDruhyRadek. Assigning null only clears the field.
        /// </summary>
        public AspeWindow HlavniWindow
        {
            set
            {
                _hlavniWindow = value;
                if (_hlavniWindow != null)
                    _hlavniWindow.nastavDruhyRadek(this);
            }

            get => _hlavniWindow;
        }

        /// <summary>
        /// Set to "Large", "Small" or "Detail" by the view buttons. setDirectoryContentStyle tests
        /// only for "Detail", so null (before any button is pressed) or any other value gives the
        /// horizontal tile layout.
        /// </summary>
        public string ZobrazeniStyle { get; set; }

        public ListOrderBy ActualListOrderBy
        {
            get { return actualListOrderBy; }
            set { actualListOrderBy = value; }
        }

        public ListOrderDirection ActualListOrderDirection
        {
            get { return actualListOrderDirection; }
            set { actualListOrderDirection = value; }
        }

        /// <summary>
        /// Static flag: StartModul sets it to true and StopModul sets it back to false.
        /// </summary>
        public static bool IsWindowShowed
        {
            get;
            private set;
        }

        /// <summary>
        /// HlavniWindow must be assigned before StartModul, because handler registration and
        /// initHlavniWindow both read it.
        /// </summary>
        public wpfModulDMSControl(AspeWindow parent)
        {
            InitializeComponent();
            HlavniWindow = parent;
            StartModul(null);

        }

        /// <summary>
        /// Delete is enabled when either the selected directory or the selected document may be
        /// deleted. Save is enabled whenever the document-list tab is not the selected one.
        /// </summary>
        public void updateToolBarButtons()
        {
            HlavniWindow.SetItemEnabled(ToolBarButtonKeys.tbb_Delete, (RightsHelper.CanDeleteDirectory(Selections.SelectedDirectory) || RightsHelper.CanDeleteDocument(Selections.SelectedDocument)));
            HlavniWindow.SetItemEnabled(ToolBarButtonKeys.tbb_SaveData, !tabDokumenty.IsSelected);
        }


        /// <summary>
        /// Picks one of three list layouts. A search result always wins, even over "Detail":
        /// vertical wrap with the header row height set to 0. "Detail" gives vertical wrap with a
        /// visible 28-pixel header row. Any other style gives horizontal tiles with no header.
        /// </summary>
        public void setDirectoryContentStyle()
        {
            if (Selections.IsShowingSearchResult)
            {
                // A new ItemsPanelTemplate is parsed from the XAML string on every call, replacing
                // the panel the list had before.
                dokumenty1.lbDirectoryContent.ItemsPanel = (ItemsPanelTemplate)XamlReader.Parse("<ItemsPanelTemplate xmlns='http://schemas.microsoft.com/winfx/2006/xaml/presentation' xmlns:x='http://schemas.microsoft.com/winfx/2006/xaml' xmlns:toolkit='http://schemas.microsoft.com/winfx/2006/xaml/presentation/toolkit' > <WrapPanel Orientation=\"Vertical\" HorizontalAlignment=\"Stretch\" Margin=\"0\" /> </ItemsPanelTemplate>");
                dokumenty1.lbDirectoryContent.SetValue(ScrollViewer.HorizontalScrollBarVisibilityProperty, ScrollBarVisibility.Auto);
                dokumenty1.gridList.RowDefinitions[0].Height = new GridLength(0);
                dokumenty1.gridHeader.Visibility = Visibility.Collapsed;
                return;
            }
            else if (ZobrazeniStyle == "Detail")
            {
                dokumenty1.lbDirectoryContent.ItemsPanel = (ItemsPanelTemplate)XamlReader.Parse("<ItemsPanelTemplate xmlns='http://schemas.microsoft.com/winfx/2006/xaml/presentation' xmlns:x='http://schemas.microsoft.com/winfx/2006/xaml' xmlns:toolkit='http://schemas.microsoft.com/winfx/2006/xaml/presentation/toolkit' > <WrapPanel Orientation=\"Vertical\" HorizontalAlignment=\"Stretch\" Margin=\"0\" /> </ItemsPanelTemplate>");
                dokumenty1.lbDirectoryContent.SetValue(ScrollViewer.HorizontalScrollBarVisibilityProperty, ScrollBarVisibility.Auto);
                dokumenty1.gridList.RowDefinitions[0].Height = new GridLength(28);
                dokumenty1.gridHeader.Visibility = Visibility.Visible;
                return;
            }
            // Disabling horizontal scrolling gives the horizontal WrapPanel a finite width, so
            // tiles wrap into rows instead of running off to the right.
            dokumenty1.lbDirectoryContent.ItemsPanel = (ItemsPanelTemplate)XamlReader.Parse("<ItemsPanelTemplate xmlns='http://schemas.microsoft.com/winfx/2006/xaml/presentation' xmlns:x='http://schemas.microsoft.com/winfx/2006/xaml' xmlns:toolkit='http://schemas.microsoft.com/winfx/2006/xaml/presentation/toolkit' > <WrapPanel Orientation=\"Horizontal\" HorizontalAlignment=\"Stretch\" Margin=\"8\" /> </ItemsPanelTemplate>");
            dokumenty1.lbDirectoryContent.SetValue(ScrollViewer.HorizontalScrollBarVisibilityProperty, ScrollBarVisibility.Disabled);
            dokumenty1.gridList.RowDefinitions[0].Height = new GridLength(0);
            dokumenty1.gridHeader.Visibility = Visibility.Collapsed;
        }

        /// <summary>
        /// Chooses which list item to select, in priority order: a pending new document code, a
        /// pending new directory code, the selected directory, the selected document, and finally
        /// the first item. Only the selected-document branch falls through to the first-item
        /// fallback when no match is found. The other branches return without selecting anything.
        /// </summary>
        public void selectDirectoryContent()
        {
            // The pending code is read and cleared before the search, so it is used at most once
            // even when no row matches it.
            if (Selections.NewDocumentCode != null)
            {
                var newDokumentKod = Selections.NewDocumentCode.Value;
                Selections.NewDocumentCode = null;

                // Only items that are themselves ListBoxItem instances are examined; their
                // DataContext must be a DocumentRowDto with the matching code.
                foreach (var lbi in dokumenty1.lbDirectoryContent.Items.OfType<ListBoxItem>())
                {
                    var drd = lbi.DataContext as DocumentRowDto;
                    if (drd != null && drd.Code == newDokumentKod)
                    {
                        dokumenty1.lbDirectoryContent.UpdateLayout();
                        dokumenty1.lbDirectoryContent.SelectedItem = lbi;
                        return;
                    }
                }
                return;
            }
            else if (Selections.NewDirectoryCode != null)
            {
                var newAdrasarKod = Selections.NewDirectoryCode.Value;
                Selections.NewDirectoryCode = null;

                // Same one-shot lookup as for documents, but matching DirectoryRowDto rows, so
                // that a newly created directory becomes the selection.
                foreach (var vbi in dokumenty1.lbDirectoryContent.Items.OfType<ListBoxItem>())
                {
                    var drd = vbi.DataContext as DirectoryRowDto;
                    if (drd != null && drd.Code == newAdrasarKod)
                    {
                        dokumenty1.lbDirectoryContent.UpdateLayout();
                        dokumenty1.lbDirectoryContent.SelectedItem = vbi;
                        return;
                    }
                }
                return;
            }
            else if (Selections.SelectedDirectory != null)
            {
                foreach (var lbi in dokumenty1.lbDirectoryContent.Items.OfType<ListBoxItem>())
                {
                    var drd = lbi.DataContext as DirectoryRowDto;
                    if (drd != null && drd.Code == Selections.SelectedDirectory.Code)
                    {
                        dokumenty1.lbDirectoryContent.UpdateLayout();
                        dokumenty1.lbDirectoryContent.SelectedItem = lbi;
                        return;
                    }
                }
                return;
            }
            else if (Selections.SelectedDocument != null)
            {
                foreach (var lbi in dokumenty1.lbDirectoryContent.Items.OfType<ListBoxItem>())
                {
                    var drd = lbi.DataContext as DocumentRowDto;
                    if (drd != null && drd.Code == Selections.SelectedDocument.Code)
                    {
                        dokumenty1.lbDirectoryContent.UpdateLayout();
                        dokumenty1.lbDirectoryContent.SelectedItem = lbi;
                        return;
                    }
                }
            }
            // Fallback when nothing above matched: select the first ListBoxItem, if the list has
            // any.
            var lbis = dokumenty1.lbDirectoryContent.Items.OfType<ListBoxItem>().ToList();
            if (lbis.Count > 0)
            {
                dokumenty1.lbDirectoryContent.UpdateLayout();
                dokumenty1.lbDirectoryContent.SelectedItem = lbis[0];
            }
        }

        public void showMenu(ContextMenu menu)
        {
            // Placement is set before the menu opens, so the popup appears at the cursor.
            menu.Placement = PlacementMode.MousePoint;
            menu.IsOpen = true;
            // The menu is placed at the mouse point, so no extra offset is applied.
            menu.VerticalOffset = 0;
            menu.HorizontalOffset = 0;
        }

        /// <summary>
        /// Depth-first search of the visual tree for a ScrollBar. A ScrollBar argument is returned
        /// as-is without checking its orientation; the loop over the children stops at the first
        /// child result whose orientation matches ori.
        /// </summary>
        public ScrollBar getScrollBar(DependencyObject parent, Orientation ori)
        {
            if (parent == null) return null;
            if (parent is ScrollBar) return (ScrollBar)parent;

            DependencyObject scrollBar = null;

            // The template is applied before the children are counted, so the parts generated from
            // a control template are present in the visual tree.
            if (parent is FrameworkElement)
            {
                (parent as FrameworkElement).ApplyTemplate();
            }

            int count = VisualTreeHelper.GetChildrenCount(parent);
            for (int i = 0; i < count; i++)
            {
                var child = VisualTreeHelper.GetChild(parent, i);
                scrollBar = getScrollBar(child, ori);
                if (scrollBar != null)
                {
                    if ((scrollBar as ScrollBar).Orientation.Equals(ori))
                    {
                        break;
                    }
                }
            }
            return scrollBar as ScrollBar;
        }

        /// <summary>
        /// Replaces the list with the server's search result for the directory code and filter, and
        /// stores the filter in Selections so refreshData can run the same search again. Layout and
        /// items are rebuilt before selectDirectoryContent, which walks the new items.
        /// </summary>
        public void searchContent(int directoryCode, string filter)
        {
            var dc = CommunicationsContainer.DirectoryContentSearch(directoryCode, filter);
            dokumenty1.CurrentDirectoryContent = dc;
            Selections.SearchText = filter;
            setDirectoryContentStyle();
            dokumenty1.createDirectoryContent(dokumenty1.CurrentDirectoryContent);
            // While a search result is shown, the current directory's CanWrite and IsAdmin flags
            // are cleared.
            Selections.CurrentDirectory.CanWrite = false;
            Selections.CurrentDirectory.IsAdmin = false;

            selectDirectoryContent();
            updateToolBarButtons();
        }

        #region Start/stop modul DMS

        /// <summary>
        /// Uses a wait cursor during startup. Handlers are hooked first, then the module is stored
        /// both in the static field and in CommunicationsContainer before Init, because testCLR
        /// queries the module. The parameter is ignored and the result is always true.
        /// </summary>
        public bool StartModul(object param)
        {
            Cursor = Cursors.Wait;

            RegistraceHandleru();

            modulDMS = ModulASPESpravce.VratModulDMS();
            CommunicationsContainer.ModulDms = modulDMS;
            Init();

            IsWindowShowed = true;

            Cursor = Cursors.Arrow;
            return true;
        }

        /// <summary>
        /// Undoes StartModul in reverse order: unhook handlers, log out the module license, release
        /// the module.
        /// </summary>
        public void StopModul()
        {
            UnRegistraceHandleru();
            OdhlaseniLicenceModulu();
            ModulASPESpravce.UvolniModulDMS();
            IsWindowShowed = false;
            Cursor = Cursors.Arrow;
        }

        #endregion

        #region Licence modulu

        /// <summary>
        /// True when the hardware key reports more than zero licenses for the DMS module.
        /// </summary>
        public static bool Licensed()
        {
            if (HWKlice.NactiPocetLicenciModulu((int)ModulyHWKlice.DMS) > 0)
            {
                return true;
            }
            return false;
        }

        public static bool PrihlaseniLicenceModulu()
        {
            return HWKlice.PrihlasLicenciModulu(ModulyHWKlice.DMS);
        }

        public static void OdhlaseniLicenceModulu()
        {
            HWKlice.OdhlasLicenciModulu(ModulyHWKlice.DMS);
        }

        #endregion

        #region Inicializace modulu

        /// <summary>
        /// Hooks the toolbar, detail-view, scroll and tab events. Each main-toolbar item must be a
        /// ToolBarSplitButton or a ToolBarDropDownButtonn, because any other type makes the as-cast
        /// null and the += throws.
        /// </summary>
        private void RegistraceHandleru()
        {
            // Closing the main window runs StopModul through HlavniWindow_Closed.
            HlavniWindow.Closed += HlavniWindow_Closed;
            foreach (var it in HlavniWindow.MainToolBar.Items)
            {
                if (it is ToolBarSplitButton)
                {
                    (it as ToolBarSplitButton).Click += AppToolBar_OnToolBarButtonClickedEvent;
                    (it as ToolBarSplitButton).Opened += AppToolBar_OnToolBarButtonMenuExpandingEvent;
                }
                else
                {
                    (it as ToolBarDropDownButtonn).Click += AppToolBar_OnToolBarButtonClickedEvent;
                    (it as ToolBarDropDownButtonn).Opened += AppToolBar_OnToolBarButtonMenuExpandingEvent;
                }
            }

            detail1.FileDownloadRequested += dokumentDetail_OnFileDownloadRequested;
            detail1.SetFavoriteRequested += dokumentDetail_OnSetFavoriteRequested;
            detail1.SaveDocumentRequested += dokumentDetail_OnSaveDocumentRequested;
            detail1.LoadDocumentRequested += dokumentDetail_OnLoadDocumentRequested;
            detail1.NewDocumentVersionRequested += dokumentDetail_OnNewDocumentVersionRequested;

            // The detail pane's mouse wheel is routed to scrollpravy.
            detail1.detailDokument.dokumentDetailScroll.PreviewMouseWheel += scrollpravy;

            TabControlHlavni.SelectionChanged += tabControlDokumenty_SelectionChanged;
        }

        /// <summary>
        /// Removes the toolbar, tab and detail handlers. Buttons added later by
        /// addLocalToolBarButton sit in the same MainToolBar, so their handlers are removed here
        /// too.
        /// </summary>
        private void UnRegistraceHandleru()
        {
            foreach (var it in HlavniWindow.MainToolBar.Items)
            {
                if (it is ToolBarSplitButton)
                {
                    (it as ToolBarSplitButton).Click -= AppToolBar_OnToolBarButtonClickedEvent;
                    (it as ToolBarSplitButton).Opened -= AppToolBar_OnToolBarButtonMenuExpandingEvent;
                }
                else
                {
                    (it as ToolBarDropDownButtonn).Click -= AppToolBar_OnToolBarButtonClickedEvent;
                    (it as ToolBarDropDownButtonn).Opened -= AppToolBar_OnToolBarButtonMenuExpandingEvent;
                }
            }

            TabControlHlavni.SelectionChanged -= tabControlDokumenty_SelectionChanged;

            detail1.FileDownloadRequested -= dokumentDetail_OnFileDownloadRequested;
            detail1.SetFavoriteRequested -= dokumentDetail_OnSetFavoriteRequested;
            detail1.SaveDocumentRequested -= dokumentDetail_OnSaveDocumentRequested;
            detail1.LoadDocumentRequested -= dokumentDetail_OnLoadDocumentRequested;
            detail1.NewDocumentVersionRequested -= dokumentDetail_OnNewDocumentVersionRequested;
        }

        /// <summary>
        /// Dispatches a toolbar click on the button's ButtonKey. Unknown keys return before the
        /// toolbar refresh. tbb_Akce and tbb_SortAndZoom do nothing on click, because their content
        /// is built when they open, but they still reach updateToolBarButtons.
        /// </summary>
        private void AppToolBar_OnToolBarButtonClickedEvent(object sender, RoutedEventArgs tbbc)
        {
            var clickedButton = tbbc.Source as IToolBarButton;
            if (clickedButton == null) return;

            switch (clickedButton.ButtonKey)
            {
                case ToolBarButtonKeys.tbb_SaveData:
                    {   //uložení dokumentu
                        // The New state is read before saving, so the check describes the document
                        // as it was before SaveDocument ran. Only a newly inserted document is
                        // reselected in the list, and the view then returns to the detail tab.
                        var newDoc = detail1.Document.State == ObjectState.New;
                        docHelper.SaveDocument(detail1.Document, Selections.CurrentDirectory);
                        if (newDoc)
                        {
                            setSelectionDocumentByCode();
                            tabDetail.IsSelected = true;
                        }
                    }
                    break;
                case ToolBarButtonKeys.tbb_Delete:
                    {
                        // Directory deletion takes precedence. Otherwise the selected document is
                        // passed to DeleteDocument, whatever the document rights.
                        if (RightsHelper.CanDeleteDirectory(Selections.SelectedDirectory))
                            DirHelper.DeleteDirectory(Selections.SelectedDirectory);
                        else
                            docHelper.DeleteDocument(Selections.SelectedDocument);
                    }
                    break;
                case ToolBarButtonKeys.tbb_NewData:
                    {
                        // Saves only if needed, and tags the save with NewDocument. The new
                        // document is created in docHelper_OnDocumentSaved when the DocumentSaved
                        // event reports that action.
                        docHelper.SaveDocumentIfNeeded(detail1.Document, Selections.CurrentDirectory, PostSaveAction.NewDocument);
                    }
                    break;
                case ToolBarButtonKeys.tbb_DataUpdate:
                    {
                        docHelper.SaveDocumentIfNeeded(detail1.Document, Selections.CurrentDirectory, PostSaveAction.RefreshData);
                    }
                    break;
                case ToolBarButtonKeys.tbb_OpenExternalApplication:
                    {
                        DocHelper.DownloadActualVersionFile(Selections.SelectedDocument, false);
                    }
                    break;
                case ToolBarButtonKeys.tbb_AddDocumentToRefDoc:
                    {
                        tbbAddDocToRefDoc();
                    }
                    break;
                // The view buttons record the style and reload the current directory, passing its
                // code to loadContent.
                case ToolBarButtonKeys.tbb_Large:
                    {
                        ZobrazeniStyle = "Large";
                        dokumenty1.loadContent(Selections.CurrentDirectory.Code);
                    }
                    break;
                case ToolBarButtonKeys.tbb_Small:
                    {
                        ZobrazeniStyle = "Small";
                        dokumenty1.loadContent(Selections.CurrentDirectory.Code);
                    }
                    break;
                case ToolBarButtonKeys.tbb_Details:
                    {
                        ZobrazeniStyle = "Detail";
                        dokumenty1.loadContent(Selections.CurrentDirectory.Code);
                    }
                    break;
                    case ToolBarButtonKeys.tbb_Preview:
                        dokumenty1.previewDoc();
                        break;
                case ToolBarButtonKeys.tbb_Akce:
                case ToolBarButtonKeys.tbb_SortAndZoom:
                    break;
                default:
                    return;
            }
            updateToolBarButtons();
        }

        /// <summary>
        /// Rebuilds the drop-down content every time a button opens, so the enabled states reflect
        /// the selection at that moment.
        /// </summary>
        private void AppToolBar_OnToolBarButtonMenuExpandingEvent(object sender, RoutedEventArgs tbbc)
        {
            var clickedButton = tbbc.Source as IToolBarButton;
            if (clickedButton == null) return;

            switch (clickedButton.ButtonKey)
            {
                case ToolBarButtonKeys.tbb_NewData:
                    var tbb_SplitBut_Novy = tbbc.Source as ToolBarSplitButton;
                    if (tbb_SplitBut_Novy == null) return;
                    // The New menu offers three save-then-create actions; each is routed through
                    // SaveDocumentIfNeeded with its PostSaveAction.
                    var newPanel = new StackPanel();

                    //uložení aktivního dokumentu a založení nového dokumentu do stejného adresáře
                    var menu1_miNovy = new MenuItem { Header = DokumentyStrings.strMenu_NewDocument, Template = (ControlTemplate)Resources["MenuItemControlTemplateBase"] };
                    menu1_miNovy.Click += (ss, ee) =>
                    {
                        docHelper.SaveDocumentIfNeeded(detail1.Document, Selections.CurrentDirectory, PostSaveAction.NewDocument);
                        updateToolBarButtons();
                    };
                    newPanel.Children.Add(menu1_miNovy);

                    //uložení aktivního dokumentu a založení nového dokumentu do aktivního dokumentu
                    var menu1_miNovySub = new MenuItem
                    {
                        Header = DokumentyStrings.strMenu_NewSubDocument,
                        Template = (ControlTemplate)Resources["MenuItemControlTemplateBase"],
                        IsEnabled = RightsHelper.CanInsertDocument(Selections.CurrentDirectory) && (Selections.SelectedDocument != null)
                    };
                    // SelectedDocument.Code is read when the item is clicked. The item is enabled
                    // only if a document was selected when the menu opened.
                    menu1_miNovySub.Click += (ss, ee) =>
                    {
                        docHelper.SaveDocumentIfNeeded(detail1.Document, Selections.CurrentDirectory, PostSaveAction.NewSubDocument, Selections.SelectedDocument.Code);
                        updateToolBarButtons();
                    };
                    newPanel.Children.Add(menu1_miNovySub);

                    //uložení aktivního dokumentu a založení nové verze
                    var menu1_miNovaVerze = new MenuItem { Header = DokumentyStrings.strMenu_NewDocumentVersion, Template = (ControlTemplate)Resources["MenuItemControlTemplateBase"], IsEnabled = RightsHelper.CanInsertNewVersion(Selections.SelectedDocument) };
                    // The selected document itself is passed as extra data and comes back in the
                    // save event as PostSaveActionData.
                    menu1_miNovaVerze.Click += (ss, ee) =>
                    {
                        docHelper.SaveDocumentIfNeeded(detail1.Document, Selections.CurrentDirectory, PostSaveAction.NewDocumentVersion, Selections.SelectedDocument);
                        updateToolBarButtons();
                    };
                    newPanel.Children.Add(menu1_miNovaVerze);

                    tbb_SplitBut_Novy.DropDownContent = newPanel;
                    break;
                case ToolBarButtonKeys.tbb_Akce:
                    // The Actions menu adds the selected document to the clipboard, which requires
                    // a document in the Loaded or Changed state that is not already there, and
                    // opens the clipboard manager.
                    var tbb_DropDownBut_Akce = tbbc.Source as ToolBarDropDownButtonn;
                    if (tbb_DropDownBut_Akce == null) return;
                    var schrankaPanel = new StackPanel();
                    //přidání aktivního dokumentu do schránky
                    var menu_miPridat = new MenuItem
                    {
                        Header = DokumentyStrings.strMenu_AddDocumentToClipboard,
                        Template = (ControlTemplate)Resources["MenuItemControlTemplateBase"],
                        IsEnabled =
                        (Selections.SelectedDocument != null) &&
                        ((Selections.SelectedDocument.State == ObjectState.Loaded)
                        || (Selections.SelectedDocument.State == ObjectState.Changed))
                        && !Selections.IsDocumentInClipboard(Selections.SelectedDocument)
                    };
                    menu_miPridat.Click += (ss, ee) =>
                    {
                        Selections.AddDocumentToClipboard(Selections.SelectedDocument);
                        // The drop-down is closed by hand after the add, because the menu items
                        // sit in a plain StackPanel.
                        tbb_DropDownBut_Akce.IsOpen = false;
                    };
                    schrankaPanel.Children.Add(menu_miPridat);
                    //správa schránky
                    var menu_miKeStazeni = new MenuItem { Header = DokumentyStrings.strMenu_ShowDocumentClipboard, Template = (ControlTemplate)Resources["MenuItemControlTemplateBase"] };
                    menu_miKeStazeni.Click += (ss, ee) => (new Akce.SchrankaSpravce()).showWindow();
                    schrankaPanel.Children.Add(menu_miKeStazeni);
                    tbb_DropDownBut_Akce.DropDownContent = schrankaPanel;
                    break;
                case ToolBarButtonKeys.tbb_SortAndZoom:
                    var zobrazeni = tbbc.Source as ToolBarDropDownButtonn;
                    if (zobrazeni == null) return;
                    // A fresh sorting menu is built on each opening, so the bold marks follow the
                    // current sort.
                    zobrazeni.DropDownContent = generateSortingMenu();
                    break;
                default:
                    break;
            }
        }

        /// <summary>
        /// The window, the child controls and the Loaded hook are set up only when testCLR passes.
        /// initData runs later, from Page_Loaded.
        /// </summary>
        private void Init()
        {
            if (testCLR())
            {
                initHlavniWindow();
                dokumenty1.Init(this);
                detail1.Init(this);
                this.Loaded += Page_Loaded;
            }
        }

        private void initHlavniWindow()
        {
            // NaN width and height mean Auto in WPF, so the window sizes itself to its content.
            HlavniWindow.Width = double.NaN;
            HlavniWindow.Height = double.NaN;
            HlavniWindow.Title = "Dokumenty";

            enableToolBarButtons(false);
        }

        private void setEventsHledani()
        {
            _hledani.TbxSearch.KeyDown += dokumenty1.tbxSearch_OnKeyDown;
            _hledani.BtnSearch.Click += dokumenty1.btnSearch_OnClick;
        }

        /// <summary>
        /// Enables or disables the navigation, copy and print buttons. In the search loop only the
        /// first toolbar item whose key is SimpleSearch or AdvancedSearch is changed, and each item
        /// must implement IToolBarButton for the cast to succeed.
        /// </summary>
        private void enableToolBarButtons(bool visible)
        {

            HlavniWindow.SetItemEnabled(ToolBarButtonKeys.tbb_First, visible);
            HlavniWindow.SetItemEnabled(ToolBarButtonKeys.tbb_Last, visible);
            HlavniWindow.SetItemEnabled(ToolBarButtonKeys.tbb_Next, visible);
            HlavniWindow.SetItemEnabled(ToolBarButtonKeys.tbb_Previous, visible);
            HlavniWindow.SetItemEnabled(ToolBarButtonKeys.tbb_CopyData, visible);
            HlavniWindow.SetItemEnabled(ToolBarButtonKeys.tbb_Print, visible);

            foreach (var o in HlavniWindow.MainToolBar.Items)
            {
                if (!(((IToolBarButton)o).ButtonKey.Equals(ToolBarButtonKeys.tbb_SimpleSearch)) &&
                    !(((IToolBarButton)o).ButtonKey.Equals(ToolBarButtonKeys.tbb_AdvancedSearch))) continue;
                HlavniWindow.SetItemEnabled(((IToolBarButton)o).ButtonKey, visible);
                break;
            }
        }

        /// <summary>
        /// Shows or hides the pop-up arrows of the listed buttons; Page_Loaded collapses them.
        /// </summary>
        private void visibilityToolbarPopUpButton(Visibility v)
        {
            HlavniWindow.SetPopUpVisibility(ToolBarButtonKeys.tbb_First, v);
            HlavniWindow.SetPopUpVisibility(ToolBarButtonKeys.tbb_Previous, v);
            HlavniWindow.SetPopUpVisibility(ToolBarButtonKeys.tbb_Next, v);
            HlavniWindow.SetPopUpVisibility(ToolBarButtonKeys.tbb_Last, v);
            HlavniWindow.SetPopUpVisibility(ToolBarButtonKeys.tbb_CopyData, v);
            HlavniWindow.SetPopUpVisibility(ToolBarButtonKeys.tbb_Delete, v);
            HlavniWindow.SetPopUpVisibility(ToolBarButtonKeys.tbb_DataUpdate, v);
            HlavniWindow.SetPopUpVisibility(ToolBarButtonKeys.tbb_SimpleSearch, v);
            HlavniWindow.SetPopUpVisibility(ToolBarButtonKeys.tbb_OpenExternalApplication, v);
            HlavniWindow.SetPopUpVisibility(ToolBarButtonKeys.tbb_SaveData, v);
        }

        /// <summary>
        /// Loads users, attributes, types and tables from the server. When it returns null, an
        /// error message is shown, the window is closed and none of the controllers or helpers is
        /// created.
        /// </summary>
        private void initData()
        {
            var initData = CommunicationsContainer.InitDataGet();

            if (initData == null)
            {
                MessageBox.Show(DokumentyStrings.strDMSServerError, "Aldemex", MessageBoxButton.OK, MessageBoxImage.Error);
                HlavniWindow.Close();
                return;
            }
            WorkingUser = initData.User;
            // The static Helper tables are filled before detail1.InitUI is called.
            Helper.Attributes = initData.Attributes;
            Helper.Types = initData.Types;
            Helper.AldemexTables = initData.AldemexTables;

            detail1.InitUI();

            // Event handlers are attached before refreshData, so the TreeCreated event from the
            // first tree build is already handled.
            DirTreeController = new DirectoryTreeController(dokumenty1.Strom, dokumenty1.Resources);
            DirTreeController.ShowTreeMenuRequest += dirTreeController_OnShowTreeMenuRequest;
            DirTreeController.TreeCreated += dirTreeController_OnTreeCreated;

            DirHelper = new DirectoryHelper(WorkingUser, dokumenty1.Dispatcher);
            DirHelper.DirectorySaved += dirHelper_OnDirectorySaved;

            DocHelper = new DocumentHelper(WorkingUser, detail1);
            DocHelper.NewSingleDocumentCreated += docHelper_OnNewSingleDocumentCreated;
            DocHelper.DocumentSaved += docHelper_OnDocumentSaved;
            DocHelper.MultipleDocumentSaveCompleted += docHelper_OnMultipleDocumentSaveCompleted;

            refreshData();
        }

        /// <summary>
        /// Passes when CLR is enabled. If not, and ModulASPESpravce.JeToSingl is set, CLR is
        /// switched on and startup continues. Otherwise a message is shown and the window is
        /// closed.
        /// </summary>
        private bool testCLR()
        {
            if (!modulDMS.IsClrEnabled())
            {
                if (ModulASPESpravce.JeToSingl)
                {
                    modulDMS.SetCLREnabled();
                    return true;
                }
                MessageBox.Show(DokumentyStrings.strCLRsetOnEnable, "Aldemex", MessageBoxButton.OK);
                // Close raises Closed, whose handler StopModul still reads HlavniWindow, so the
                // reference is cleared only after Close returns.
                HlavniWindow.Close();
                HlavniWindow = null;
                return false;
            }
            return true;
        }

        /// <summary>
        /// true returns to the document list; false switches back to the detail tab without
        /// suppressing the tab handler, so that handler runs.
        /// </summary>
        private void detailLeave(bool result)
        {
            if (result)
            {
                if (tabDokumenty != null)
                    tabDokumenty.IsSelected = true;
            }
            else
            {
                switchToDetail(false);
            }
        }

        /// <summary>
        /// Skips the refresh when the preceding operation reported failure or cancellation.
        /// </summary>
        private void refreshData(bool result)
        {
            if (result == false)
                return;

            refreshData();
        }

        /// <summary>
        /// Repeats the stored search while search results are shown. Otherwise it rebuilds the
        /// directory tree, and dirTreeController_OnTreeCreated then reselects a directory.
        /// </summary>
        private void refreshData()
        {
            if (Selections.IsShowingSearchResult)
            {
                searchContent(Selections.CurrentDirectory.Code, Selections.SearchText);
            }
            else
                DirTreeController.CreateTree(true);
        }

        /// <summary>
        /// Does nothing when the detail tab is already selected. In silent mode the
        /// SelectionChanged handler is detached during the switch, so no document is loaded and the
        /// toolbar visibility stays as it is.
        /// </summary>
        public void switchToDetail(bool silently)
        {
            if (tabDetail.IsSelected)
                return;

            if (silently)
            {
                TabControlHlavni.SelectionChanged -= tabControlDokumenty_SelectionChanged;
                tabDetail.IsSelected = true;
                TabControlHlavni.SelectionChanged += tabControlDokumenty_SelectionChanged;
            }
            else
                tabDetail.IsSelected = true;
        }

        #endregion

        #region Pomocné metody

        /// <summary>
        /// Builds the context menu for one tree directory. Each item is enabled from RightsHelper
        /// for that directory, and each click lambda captures the same directory.
        /// </summary>
        private ContextMenu generateTreeMenu(DirectoryRowDto directory)
        {
            ContextMenu treeMenu = new ContextMenu();

            MenuItem treeMenuItem_New = new MenuItem { Header = "Nový adresář...", IsEnabled = RightsHelper.CanInsertDirectory(directory) };
            treeMenuItem_New.Click += (sender, args) => DirHelper.NewDirectory(directory);
            treeMenu.Items.Add(treeMenuItem_New);

            MenuItem treeMenuItem_Rename = new MenuItem { Header = "Přejmenovat...", IsEnabled = RightsHelper.CanRenameDirectory(directory) };
            treeMenuItem_Rename.Click += (sender, args) => DirHelper.RenameDirectory(directory);
            treeMenu.Items.Add(treeMenuItem_Rename);

            MenuItem treeMenuItem_Delete = new MenuItem { Header = "Smazat", IsEnabled = RightsHelper.CanDeleteDirectory(directory) };
            treeMenuItem_Delete.Click += (sender, args) => DirHelper.DeleteDirectory(directory);
            treeMenu.Items.Add(treeMenuItem_Delete);

            treeMenu.Items.Add(new Separator());

            MenuItem treeMenuItem_Cut = new MenuItem { Header = "Vyjmout", IsEnabled = RightsHelper.CanCutDirectory(directory) };
            // Cut only records the directory in Selections.DirectoryForPaste. Nothing moves until
            // Paste is used on the target.
            treeMenuItem_Cut.Click += (sender, args) =>
            {
                if (RightsHelper.CanCutDirectory(directory)) Selections.DirectoryForPaste = directory;
            };
            treeMenu.Items.Add(treeMenuItem_Cut);

            MenuItem treeMenuItem_Paste = new MenuItem { Header = "Vložit", IsEnabled = RightsHelper.CanPasteDirectory(directory) || RightsHelper.CanPasteDocument(directory) };
            // When both are possible, a pending document paste is handled before a pending
            // directory paste.
            treeMenuItem_Paste.Click += (sender, args) =>
            {
                if (RightsHelper.CanPasteDocument(directory))
                    DocHelper.MoveDocument(Selections.DocumentForPaste, directory);
                else if (RightsHelper.CanPasteDirectory(directory))
                    DirHelper.MoveDirectory(Selections.DirectoryForPaste, directory);
            };
            treeMenu.Items.Add(treeMenuItem_Paste);

            treeMenu.Items.Add(new Separator());

            MenuItem treeMenuItem_Properties = new MenuItem { Header = "Vlastnosti...", IsEnabled = RightsHelper.CanEditDirectoryProperties(directory) };
            treeMenuItem_Properties.Click += (sender, args) => DirHelper.EditDirectoryRights(directory);
            treeMenu.Items.Add(treeMenuItem_Properties);

            return treeMenu;
        }

        /// <summary>
        /// Builds eight sort-column items and two direction items, with the active choice in bold.
        /// Example: sorted by Name, the user picks Version, actualListOrderBy becomes Version and
        /// the current directory reloads. Picking Name while Name is already active only focuses
        /// the list.
        /// </summary>
        private StackPanel generateSortingMenu()
        {
            StackPanel sortingPanel = new StackPanel();
            //Jméno
            MenuItem menu_miJmeno = new MenuItem { Header = DokumentyStrings.strGridHeader_Name, Template = (ControlTemplate)Resources["MenuItemControlTemplateBase"] };
            menu_miJmeno.Click += (ss, ee) =>
            {
                // The list is focused before the early return, so it gets focus on every click,
                // including one on the choice already active.
                dokumenty1.lbDirectoryContent.Focus();
                if (actualListOrderBy == ListOrderBy.Name) return;
                actualListOrderBy = ListOrderBy.Name;
                dokumenty1.loadContent(Selections.CurrentDirectory.Code);
            };
            menu_miJmeno.FontWeight = (actualListOrderBy == ListOrderBy.Name) ? FontWeights.Bold : FontWeights.Normal;
            sortingPanel.Children.Add(menu_miJmeno);
            //Verze         
            MenuItem menu_miVerze = new MenuItem { Header = DokumentyStrings.strGridHeader_Version, Template = (ControlTemplate)Resources["MenuItemControlTemplateBase"] };
            menu_miVerze.Click += (ss, ee) =>
            {
                dokumenty1.lbDirectoryContent.Focus();
                if (actualListOrderBy == ListOrderBy.Version) return;
                actualListOrderBy = ListOrderBy.Version;
                dokumenty1.loadContent(Selections.CurrentDirectory.Code);
            };
            menu_miVerze.FontWeight = (actualListOrderBy == ListOrderBy.Version) ? FontWeights.Bold : FontWeights.Normal;
            sortingPanel.Children.Add(menu_miVerze);
            //Typ 
            MenuItem menu_miTyp = new MenuItem { Header = DokumentyStrings.strGridHeader_Type, Template = (ControlTemplate)Resources["MenuItemControlTemplateBase"] };
            menu_miTyp.Click += (ss, ee) =>
            {
                dokumenty1.lbDirectoryContent.Focus();
                if (actualListOrderBy == ListOrderBy.Type) return;
                actualListOrderBy = ListOrderBy.Type;
                dokumenty1.loadContent(Selections.CurrentDirectory.Code);
            };
            menu_miTyp.FontWeight = (actualListOrderBy == ListOrderBy.Type) ? FontWeights.Bold : FontWeights.Normal;
            sortingPanel.Children.Add(menu_miTyp);
            //Datum vytvoreni
            MenuItem menu_miDatum = new MenuItem { Header = DokumentyStrings.strGridHeader_Created, Template = (ControlTemplate)Resources["MenuItemControlTemplateBase"] };
            menu_miDatum.Click += (ss, ee) =>
            {
                dokumenty1.lbDirectoryContent.Focus();
                if (actualListOrderBy == ListOrderBy.Created) return;
                actualListOrderBy = ListOrderBy.Created;
                dokumenty1.loadContent(Selections.CurrentDirectory.Code);
            };
            menu_miDatum.FontWeight = (actualListOrderBy == ListOrderBy.Created) ? FontWeights.Bold : FontWeights.Normal;
            sortingPanel.Children.Add(menu_miDatum);
            //Autor  
            MenuItem menu_miAutor = new MenuItem { Header = DokumentyStrings.strGridHeader_CreatedBy, Template = (ControlTemplate)Resources["MenuItemControlTemplateBase"] };
            menu_miAutor.Click += (ss, ee) =>
            {
                dokumenty1.lbDirectoryContent.Focus();
                if (actualListOrderBy == ListOrderBy.CreatedBy) return;
                actualListOrderBy = ListOrderBy.CreatedBy;
                dokumenty1.loadContent(Selections.CurrentDirectory.Code);
            };
            menu_miAutor.FontWeight = (actualListOrderBy == ListOrderBy.CreatedBy) ? FontWeights.Bold : FontWeights.Normal;
            sortingPanel.Children.Add(menu_miAutor);

            //Datum posledni zmeny   
            MenuItem menu_miMod = new MenuItem { Header = DokumentyStrings.strGridHeader_VersionCreated, Template = (ControlTemplate)Resources["MenuItemControlTemplateBase"] };
            menu_miMod.Click += (ss, ee) =>
            {
                dokumenty1.lbDirectoryContent.Focus();
                if (actualListOrderBy == ListOrderBy.VersionCreated) return;
                actualListOrderBy = ListOrderBy.VersionCreated;
                dokumenty1.loadContent(Selections.CurrentDirectory.Code);
            };
            menu_miMod.FontWeight = (actualListOrderBy == ListOrderBy.VersionCreated) ? FontWeights.Bold : FontWeights.Normal;
            sortingPanel.Children.Add(menu_miMod);

            //Autor posledni zmeny   
            MenuItem menu_miModBy = new MenuItem { Header = DokumentyStrings.strGridHeader_VersionCreatedBy, Template = (ControlTemplate)Resources["MenuItemControlTemplateBase"] };
            menu_miModBy.Click += (ss, ee) =>
            {
                dokumenty1.lbDirectoryContent.Focus();
                if (actualListOrderBy == ListOrderBy.VersionCreatedBy) return;
                actualListOrderBy = ListOrderBy.VersionCreatedBy;
                dokumenty1.loadContent(Selections.CurrentDirectory.Code);
            };
            menu_miModBy.FontWeight = (actualListOrderBy == ListOrderBy.VersionCreatedBy) ? FontWeights.Bold : FontWeights.Normal;
            sortingPanel.Children.Add(menu_miModBy);

            //Velikost    
            MenuItem menu_miVelikost = new MenuItem { Header = DokumentyStrings.strGridHeader_FileSize, Template = (ControlTemplate)Resources["MenuItemControlTemplateBase"] };
            menu_miVelikost.Click += (ss, ee) =>
            {
                dokumenty1.lbDirectoryContent.Focus();
                if (actualListOrderBy == ListOrderBy.FileSize) return;
                actualListOrderBy = ListOrderBy.FileSize;
                dokumenty1.loadContent(Selections.CurrentDirectory.Code);
            };
            menu_miVelikost.FontWeight = (actualListOrderBy == ListOrderBy.FileSize) ? FontWeights.Bold : FontWeights.Normal;
            sortingPanel.Children.Add(menu_miVelikost);

            //Vzestupne
            MenuItem menu_miVzestupne = new MenuItem { Header = DokumentyStrings.strMenu_SortAscending, Template = (ControlTemplate)Resources["MenuItemControlTemplateBase"] };
            menu_miVzestupne.Click += (ss, ee) =>
            {
                dokumenty1.lbDirectoryContent.Focus();
                if (actualListOrderDirection == ListOrderDirection.Ascending) return;
                actualListOrderDirection = ListOrderDirection.Ascending;
                dokumenty1.loadContent(Selections.CurrentDirectory.Code);
            };
            menu_miVzestupne.FontWeight = (actualListOrderDirection == ListOrderDirection.Ascending) ? FontWeights.Bold : FontWeights.Normal;
            sortingPanel.Children.Add(menu_miVzestupne);

            //Sestupne
            MenuItem menu_miSestupne = new MenuItem { Header = DokumentyStrings.strMenu_SortDescending, Template = (ControlTemplate)Resources["MenuItemControlTemplateBase"] };
            menu_miSestupne.Click += (ss, ee) =>
            {
                dokumenty1.lbDirectoryContent.Focus();
                if (actualListOrderDirection == ListOrderDirection.Descending) return;
                actualListOrderDirection = ListOrderDirection.Descending;
                dokumenty1.loadContent(Selections.CurrentDirectory.Code);
            };
            menu_miSestupne.FontWeight = (actualListOrderDirection == ListOrderDirection.Descending) ? FontWeights.Bold : FontWeights.Normal;
            sortingPanel.Children.Add(menu_miSestupne);

            return sortingPanel;
        }

        /// <summary>
        /// Creates a toolbar button with its image and hooks it to the shared click and opening
        /// handlers. imgSource is passed to new Uri, so it must be an absolute URI string or the
        /// constructor throws.
        /// </summary>
        private void addLocalToolBarButton(System.Windows.Controls.ToolBar toolBar, ToolBarButtonKeys buttonKey, string imgSource, bool withSplitter, bool? popUpVisibility)
        {
            var bmp = new BitmapImage(new Uri(imgSource));

            if (withSplitter)
            {
                var tbb = new ToolBarSplitButton(buttonKey, new Image
                {
                    Source = bmp
                });
                tbb.Click += AppToolBar_OnToolBarButtonClickedEvent;
                tbb.Opened += AppToolBar_OnToolBarButtonMenuExpandingEvent;
                tbb.Style = (Style)Resources["SplitButtonToolBarBase"];
                // Whenever the split button's visibility changes, its pop-up arrow is set again:
                // true shows it, false collapses it, null leaves it alone. The drop-down branch
                // ignores popUpVisibility.
                tbb.IsVisibleChanged += (s, e) =>
                {
                    if (popUpVisibility != null)
                    {
                        if (popUpVisibility.Value)
                            tbb.getPopUpButton().Visibility = Visibility.Visible;
                        else
                            tbb.getPopUpButton().Visibility = Visibility.Collapsed;
                    }
                };
                toolBar.Items.Add(tbb);
            }
            else
            {
                var tbb = new ToolBarDropDownButtonn(buttonKey, new Image
                {
                    Source = bmp
                });
                tbb.Click += AppToolBar_OnToolBarButtonClickedEvent;
                tbb.Opened += AppToolBar_OnToolBarButtonMenuExpandingEvent;
                tbb.Style = (Style)Resources["DropDownButtonToolBarBase"];
                toolBar.Items.Add(tbb);
            }
        }

        /// <summary>
        /// Creates a named, auto-height toolbar and adds it to the main window's tray.
        /// getToolBarPodleJmena finds it later by that name.
        /// </summary>
        private System.Windows.Controls.ToolBar addOtherToolBar(string nazev, string hlavicka)
        {
            var newToolBar = new System.Windows.Controls.ToolBar();

            newToolBar.Name = nazev;
            newToolBar.Header = hlavicka;
            newToolBar.Height = double.NaN;
            newToolBar.VerticalAlignment = VerticalAlignment.Top;
            newToolBar.Style = (Style)Resources["ToolBarStyleBase"];

            HlavniWindow.MainToolBarTray.ToolBars.Add(newToolBar);

            return newToolBar;
        }

        /// <summary>
        /// Preview and add-to-reference buttons go straight into the main toolbar. The view toolbar
        /// is filled only in its Loaded handler, once it is part of the tray.
        /// </summary>
        private void pridaniLokalnichToolBarButtonu()
        {
            addLocalToolBarButton(HlavniWindow.MainToolBar, ToolBarButtonKeys.tbb_Preview, Properties.Resources.ToolBar_Preview, true, false);
            addLocalToolBarButton(HlavniWindow.MainToolBar, ToolBarButtonKeys.tbb_AddDocumentToRefDoc, Properties.Resources.ToolBar_AddDokToRefDok, true, false);
            //PRIDANI TOOLBARU
            var newToolBar = addOtherToolBar(DokumentyStrings.strDokumenty_Zobrazeni_Name, DokumentyStrings.strDokumenty_Zobrazeni_Header);

            newToolBar.Loaded += (ss, ee) =>
            {
                addLocalToolBarButton(newToolBar, ToolBarButtonKeys.tbb_Large, Properties.Resources.ToolBar_Large_Icon, true, false);
                addLocalToolBarButton(newToolBar, ToolBarButtonKeys.tbb_Small, Properties.Resources.ToolBar_Small_Icon, true, false);
                addLocalToolBarButton(newToolBar, ToolBarButtonKeys.tbb_Details, Properties.Resources.ToolBar_Details, true, false);
                // Only the sort button uses the drop-down type, whose content comes from
                // generateSortingMenu when it opens.
                addLocalToolBarButton(newToolBar, ToolBarButtonKeys.tbb_SortAndZoom, Properties.Resources.ToolBar_Sort_Icon, false, true);
            };
        }

        /// <summary>
        /// Returns the first tray toolbar whose Name matches, or null when none does.
        /// </summary>
        private System.Windows.Controls.ToolBar getToolBarPodleJmena(string name)
        {
            var r = from ToolBar tb in HlavniWindow.MainToolBarTray.ToolBars
                    where tb.Name == name
                    select tb;

            if (r.Count() != 0)
            {
                return r.First();
            }
            return null;
        }

        /// <summary>
        /// Does nothing when no toolbar has that name.
        /// </summary>
        void setVisibilityToolBaru(string nameOfToolBar, Visibility v)
        {
            var tb = getToolBarPodleJmena(nameOfToolBar);
            if (tb != null)
            {
                tb.Visibility = v;
            }
        }

        /// <summary>
        /// Does nothing without a source list item. DragDropDokumentDto.InProgress is true only for
        /// the duration of the add call.
        /// </summary>
        private void tbbAddDocToRefDoc()
        {
            if (dokumenty1.LbiSource == null)
                return;

            DragDropDokumentDto.InProgress = true;
            DragDropDokumentDto.onClickAddDokToRefDok();
            DragDropDokumentDto.InProgress = false;

        }

        #endregion

        #region Controller event handlery

        /// <summary>
        /// Reselects the saved document in the list. The directory and document codes are captured
        /// first, because detail1.Document is cleared when the list tab is showing, which makes the
        /// next switch to detail load the selected document again.
        /// </summary>
        private void setSelectionDocumentByCode()
        {
            if (detail1.Document.State != ObjectState.New)
            {
                int? newSelDirCode = detail1.Document.DirectoryCode;
                int docCode = detail1.Document.Code;

                if (TabControlHlavni.SelectedItem == tabDokumenty)
                {
                    detail1.Document = null;
                }
                refreshData();

                // A document with no directory code selects directory 0.
                DirTreeController.SelectDirectoryByCode(newSelDirCode ?? 0);

                if (docCode != -1)
                {
                    // A code of -1, or no matching row, selects index 0. The Single predicate
                    // assigns IsSelected, so each matching row gets selected, and Single throws if
                    // two rows share the code.
                    var lbiList = dokumenty1.lbDirectoryContent.Items.Cast<ListBoxItem>().Where(lbi => lbi.DataContext is DocumentRowDto && (lbi.DataContext as DocumentRowDto).Code == docCode);
                    if (lbiList.Count() > 0)
                    {
                        lbiList.Single(X => X.IsSelected = true);
                    }
                    else
                    {
                        dokumenty1.lbDirectoryContent.SelectedIndex = 0;
                    }
                }
                else
                {
                    dokumenty1.lbDirectoryContent.SelectedIndex = 0;
                }
            }
        }

        //Akce pri nastaveni TreeView po vytvoreni
        private void dirTreeController_OnTreeCreated(object sender, EventArgs e)
        {
            // A pending new directory is selected after the rebuild; otherwise the current one is.
            // Without a current directory, 0 is used even when a code is pending. Example: a new
            // directory saved with code 57 is selected here, and then the field is reset.
            if (newDirectoryCode != null)
            {
                DirTreeController.SelectDirectoryByCode(Selections.CurrentDirectory == null ? 0 : (int)newDirectoryCode);
            }
            else
            {
                DirTreeController.SelectDirectoryByCode(Selections.CurrentDirectory == null ? 0 : Selections.CurrentDirectory.Code);
            }
            newDirectoryCode = null;
        }

        /// <summary>
        /// After a multi-document save, the tree or the search result is reloaded once.
        /// </summary>
        private void docHelper_OnMultipleDocumentSaveCompleted(object sender, EventArgs eventArgs)
        {
            refreshData();
        }

        //Akce po ulozeni dokumentu
        private void docHelper_OnDocumentSaved(object sender, DocumentSavedEventArgs e)
        {
            // A new save stores its code in Selections.NewDocumentCode, so selectDirectoryContent
            // selects the new row on the next list build.
            if (e.SaveType == DocumentSaveType.New) Selections.NewDocumentCode = e.Code;

            switch (e.PostSaveAction)
            {
                case PostSaveAction.Unspecified:
                    // The follow-up action is skipped only when the event is both Triggered and
                    // Cancelled.
                    if (e.Triggered && e.Cancelled) break;
                    // On the detail tab a delete returns to the list and any other save reloads
                    // the saved version. On the list tab the data is refreshed.
                    if (tabDetail.IsSelected)
                    {
                        if (e.SaveType == DocumentSaveType.Delete)
                            detailLeave(true);
                        else
                            DocHelper.LoadDocument(e.Code, e.VersionCode);
                    }
                    else
                    {
                        refreshData();
                    }
                    break;
                case PostSaveAction.LeaveDetail:
                    // Triggered and Cancelled together give false, which switches back to detail.
                    // Any other combination leaves for the list.
                    detailLeave(!e.Triggered || !e.Cancelled);
                    break;
                case PostSaveAction.NewDocument:
                    if (e.Triggered && e.Cancelled) break;
                    DocHelper.NewDocument(Selections.CurrentDirectory);
                    detail1.SwitchToDokumentTab();
                    break;
                case PostSaveAction.NewSubDocument:
                    if (e.Triggered && e.Cancelled) break;
                    DocHelper.NewDocument(Selections.CurrentDirectory, e.Code);
                    detail1.SwitchToDokumentTab();
                    break;
                case PostSaveAction.NewDocumentVersion:
                    if (e.Triggered && e.Cancelled) break;
                    // PostSaveActionData is cast with as, so data of any other type reaches
                    // NewDocumentVersion as null.
                    DocHelper.NewDocumentVersion(e.PostSaveActionData as DocumentRowDto);
                    detail1.SwitchToDokumentTab();
                    break;
                case PostSaveAction.RefreshData:
                    if (!e.Triggered || !e.Cancelled) refreshData();
                    break;
                // The four navigation actions have no follow-up here.
                case PostSaveAction.GoToFirst:
                    break;
                case PostSaveAction.GoToLast:
                    break;
                case PostSaveAction.GoToPrevious:
                    break;
                case PostSaveAction.GoToNext:
                    break;
            }
        }

        /// <summary>
        /// Switches detail1 to its document tab while the main tab handler is detached, then moves
        /// to the detail tab silently, so the just-created document is not replaced by a load of
        /// the selected one.
        /// </summary>
        private void docHelper_OnNewSingleDocumentCreated(object sender, EventArgs eventArgs)
        {
            TabControlHlavni.SelectionChanged -= tabControlDokumenty_SelectionChanged;
            detail1.SwitchToDokumentTab();
            TabControlHlavni.SelectionChanged += tabControlDokumenty_SelectionChanged;
            switchToDetail(true);
        }

        /// <summary>
        /// A new directory code is stored twice: in Selections for the list selection and in
        /// newDirectoryCode for the tree selection. Events that were not Triggered stop there.
        /// </summary>
        private void dirHelper_OnDirectorySaved(object sender, DirectorySavedEventArgs e)
        {
            if (e.SaveType == DirectorySaveType.New)
            {
                Selections.NewDirectoryCode = e.Code;
                newDirectoryCode = e.Code;
            }

            if (e.Triggered == false)
                return;

            // A completed move clears the pending cut and paste. A cancelled save skips the
            // refresh.
            if (!e.Cancelled && e.SaveType == DirectorySaveType.Move) Selections.ClearPastes();
            refreshData(!e.Cancelled);
        }

        /// <summary>
        /// SelectionChanged bubbles from nested selectors such as the list and inner tabs, so only
        /// changes that originate from TabControlHlavni are handled.
        /// </summary>
        public void tabControlDokumenty_SelectionChanged(object sender, RoutedEventArgs e)
        {

            if (!(e.OriginalSource is TabControl) || (e.OriginalSource is TabControl && !(e.OriginalSource as TabControl).Name.Equals("TabControlHlavni"))) return;

            if (sender == null)
                return;

            if (tabDetail.IsSelected)
            {
                // With nothing to show, the list tab is selected again. That raises this handler
                // once more, through the list branch.
                if ((Selections.SelectedDocument == null) && (detail1.Document == null))
                {
                    tabDokumenty.IsSelected = true;
                    return;
                }
                setVisibilityToolBaru(DokumentyStrings.strDokumenty_Zobrazeni_Name, Visibility.Collapsed);
                // The selected document is loaded when the detail is empty or shows another
                // document. A detail document with no selection is kept as it is.
                if (detail1.Document == null)
                    DocHelper.LoadDocument(Selections.SelectedDocument.Code);
                else if (Selections.SelectedDocument != null && detail1.Document.Code != Selections.SelectedDocument.Code)
                    DocHelper.LoadDocument(Selections.SelectedDocument.Code);

            }
            if (tabDokumenty.IsSelected)
            {
                setVisibilityToolBaru(DokumentyStrings.strDokumenty_Zobrazeni_Name, Visibility.Visible);
                // Coming back to the list with a document in detail reselects that document.
                // Otherwise the first item is selected, but only when nothing is selected.
                if (detail1.Document != null)
                {
                    setSelectionDocumentByCode();

                }
                else
                {
                    if ((dokumenty1.lbDirectoryContent.Items.Count > 0) && (Selections.SelectedDirectory == null) && (Selections.SelectedDocument == null))
                    {
                        dokumenty1.lbDirectoryContent.SelectedItem = dokumenty1.lbDirectoryContent.Items[0];
                    }
                }
            }
            //aktualizace toolbarbuttonu
            updateToolBarButtons();
        }

        //Akce pri zobrazeni menu pro treeView
        private void dirTreeController_OnShowTreeMenuRequest(object sender, ShowTreeMenuRequestEventArgs showTreeMenuEventArgs)
        {
            // Builds the context menu for the requested directory and opens it at the mouse.
            ContextMenu cm = generateTreeMenu(showTreeMenuEventArgs.Directory);
            showMenu(cm);
        }

        //Akce pri stazeni dokumentu
        private void dokumentDetail_OnFileDownloadRequested(object sender, FileDownloadRequestedEventArgs args)
        {
            docHelper.DownloadFile(args.Version, true);
        }

        //Akce pri nastaveni oblibeneho dokumentu
        private void dokumentDetail_OnSetFavoriteRequested(object sender, SetFavoriteRequestedEventArgs args)
        {
            docHelper.SwitchDocumentFavorite(args.Document);
        }

        //Akce pri ulozeni dokumentu
        private void dokumentDetail_OnSaveDocumentRequested(object sender, SaveDocumentRequestedEventArgs args)
        {
            DocHelper.SaveDocument(args.Document, Selections.CurrentDirectory);
        }

        //Akce pri nacteni dokumentu
        private void dokumentDetail_OnLoadDocumentRequested(object sender, LoadDocumentRequestedEventArgs args)
        {
            // Loads the document at the version chosen in the detail view, not necessarily the
            // latest.
            docHelper.LoadDocument(args.Document.Code, args.SelectedVersion.Code);
        }

        //Akce pri vytvoreni nove verze dokumentu
        private void dokumentDetail_OnNewDocumentVersionRequested(object sender, NewDocumentVersionRequestedEventArgs args)
        {
            // Routed through SaveDocumentIfNeeded, so pending changes are saved first and the new
            // version is created in docHelper_OnDocumentSaved.
            DocHelper.SaveDocumentIfNeeded(args.Document, Selections.CurrentDirectory, PostSaveAction.NewDocumentVersion, Selections.SelectedDocument);
        }

        #endregion

        /// <summary>
        /// Runs once the control is in the visual tree. It wires the column splitters and the
        /// header scroll sync, collapses the pop-up arrows, hooks search, adds the local buttons,
        /// and calls initData last, after the UI pieces it depends on exist.
        /// </summary>
        private void Page_Loaded(object sender, EventArgs e)
        {
            dokumenty1.gsColumn0.MouseLeftButtonUp += gsColumn_MouseLeftButtonUp;
            dokumenty1.gsColumn1.MouseLeftButtonUp += gsColumn_MouseLeftButtonUp;
            dokumenty1.gsColumn2.MouseLeftButtonUp += gsColumn_MouseLeftButtonUp;
            dokumenty1.gsColumn3.MouseLeftButtonUp += gsColumn_MouseLeftButtonUp;
            // If the list template has no horizontal ScrollBar, the header is simply not
            // synchronised.
            var sb = getScrollBar(dokumenty1.lbDirectoryContent, Orientation.Horizontal);
            if (sb != null)
            {
                sb.ValueChanged += lbDirectoryContentScrollBar_OnValueChanged;
            }
            visibilityToolbarPopUpButton(Visibility.Collapsed);

            setEventsHledani();
            pridaniLokalnichToolBarButtonu();

            //Init modulu DMS
            initData();
        }

        /// <summary>
        /// Returns keyboard focus to the list after a column splitter is dragged.
        /// </summary>
        private void gsColumn_MouseLeftButtonUp(object sender, MouseButtonEventArgs mouseButtonEventArgs)
        {
            dokumenty1.lbDirectoryContent.Focus();
        }

        private void lbDirectoryContentScrollBar_OnValueChanged(object sender, RoutedPropertyChangedEventArgs<double> e)
        {
            // The header's horizontal offset follows the list's horizontal scroll position, so the
            // column titles stay over their columns.
            dokumenty1.scrollGridHeader.ScrollToHorizontalOffset(e.NewValue);
        }

        /// <summary>
        /// The main window closing is the point where the module shuts down.
        /// </summary>
        private void HlavniWindow_Closed(object sender, EventArgs e)
        {
            StopModul();
        }

        /// <summary>
        /// Subtracts the wheel delta from the offset: one notch up gives a Delta of 120, so an
        /// offset of 300 becomes 180 and the view scrolls up.
        /// </summary>
        private void scrollpravy(object sender, MouseWheelEventArgs e)
        {
            detail1.detailDokument.dokumentDetailScroll.ScrollToVerticalOffset(detail1.detailDokument.dokumentDetailScroll.VerticalOffset - e.Delta);
        }
    }
}
