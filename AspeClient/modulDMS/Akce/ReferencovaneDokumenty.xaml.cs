/*
 * Shows the documents linked to one record (referenceCode in the table referenceTableCode) as a
 * grid on one tab and the open document on a detail tab, inside an AspeWindow that the control
 * builds for itself. A constructor stores the reference and title, and startInit then initWindow
 * create the window; showWindow shows it modally, and its Loaded event runs window_Loaded, which
 * wires the toolbar and grid handlers and calls initData to fetch server data, create
 * DocumentHelper and fill the grid. Most toolbar actions first ask DocumentHelper to save the open
 * document if needed, passing a PostSaveAction. docHelper_OnDocumentSaved then carries out that
 * action. predchoziVybrannyTab, isShowingInferiors and lastSelectedDirectory hold the state that
 * these handlers share.
 */
using AspeClient.modulDMS.Detail;
using AspeClient.modulDMS.Resources;
using static AspeClient.Tools.SdileneObjekty;
using Aldemex.Dms.BusinessLayer;
using Aldemex.Dms.BusinessLayer.BusinessObjects;
using Aldemex.Dms.BusinessLayer.Classes;
using Aldemex.Dms.Shared;
using Aldemex.Dms.Shared.DataTransferObjects;
using AspeServer.Interface;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.ServiceModel;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Forms.Integration;
using System.Windows.Input;

namespace AspeClient.modulDMS.Akce
{
    /// <summary>
    /// Interaction logic for ReferencovaneDokumenty.xaml
    /// </summary>
    public partial class ReferencovaneDokumenty : UserControl
    {
        #region Fields

        /// <summary>
        /// Static, so every instance shares one value; startInit overwrites it on each construction
        /// and hands it to CommunicationsContainer, and testCLR reads it.
        /// </summary>
        public static IModulDMS modulDMS;
        /// <summary>
        /// Created by initWindow; showWindow sets it to null when testCLR refuses to show the
        /// window.
        /// </summary>
        public WpfAspeControls.AspeWindow ParentWindow { get; set; }

        /// <summary>
        /// Must be set before startInit, because initWindow copies it into the window title.
        /// </summary>
        private string title = "";
        /// <summary>
        /// The reference fields are copied from constructor arguments by startInit only while
        /// dokumentWF is null; referenceTableCode is looked up later in initData from
        /// referenceTableName.
        /// </summary>
        private string referenceTableName;
        private int referenceCode;
        private bool createShowInferiorsButton;
        private int referenceTableCode;
        private UserDto workingUser;
        private DocumentHelper docHelper;
        /// <summary>
        /// Passed to ReferencedDokumentLst on every refresh; flipped by the ExpandCollapse
        /// post-save action and reset to false when the window loads.
        /// </summary>
        private bool isShowingInferiors;
        /// <summary>
        /// Holds the Name of the tab shown last, so returning to the list tab refreshes the grid
        /// only when coming from another tab.
        /// </summary>
        private string predchoziVybrannyTab = "";
        /// <summary>
        /// Set when a directory is picked in newDocument; getDirectory hands it out only for
        /// documents still in the Created state.
        /// </summary>
        private DirectoryRowDto lastSelectedDirectory;
        /// <summary>
        /// Document passed to the third constructor; when it is non-null the control opens on the
        /// detail tab, keeps its reference fields at their defaults and saves with fileInfoWF.
        /// </summary>
        private DocumentBo dokumentWF;

        /// <summary>
        /// Returns the document passed in, replaced by the detail's document after a SaveRecord
        /// with a file.
        /// </summary>
        public DocumentBo DokumentWF
        {
            get { return dokumentWF; }
        }
        /// <summary>
        /// File from the third constructor, passed to SaveDocument together with dokumentWF on
        /// SaveRecord.
        /// </summary>
        private FileInfo fileInfoWF;

        #endregion

        #region Constructors

        /// <summary>
        /// The title takes the caller's text, so _title "X" gives "Dokumenty k: X".
        /// </summary>
        public ReferencovaneDokumenty(string tableName, int code, bool canShowInferiors, string _title)
        {
            // Runs before startInit because initWindow reads MinWidth and MinHeight and places
            // this control into the new window.
            InitializeComponent();

            title = string.Format("Dokumenty k: {0}", _title);

            startInit(tableName, code, canShowInferiors);
        }

        public ReferencovaneDokumenty(string tableName, int code, bool canShowInferiors)
        {
            InitializeComponent();
            
            title = DokumentyStrings.strReferencovaneDokumenty_Title;

            startInit(tableName, code, canShowInferiors);
        }

        /// <summary>
        /// dokumentWF is assigned before startInit, so startInit leaves the reference fields as set
        /// here. tabDetail is selected before window_Loaded subscribes the tab handler, so this
        /// selection loads nothing.
        /// </summary>
        public ReferencovaneDokumenty(DocumentBo dokument, FileInfo fileInfo, DocumentHelper docHelperWF)
        {
            InitializeComponent();

            dokumentWF = dokument;
            dokumentDetail.Document = dokument;
            fileInfoWF = fileInfo;
            tabDetail.IsSelected = true;
            // A supplied helper makes initData skip creating one, and with it the subscriptions to
            // NewSingleDocumentCreated, DocumentSaved and MultipleDocumentSaveCompleted that it
            // makes.
            docHelper = docHelperWF;

            title = DokumentyStrings.strReferencovaneDokumenty_Title;

            // With no document the control behaves as a list with an empty table name, reference
            // code 0 and the show-inferiors button enabled; startInit copies these same values
            // again.
            if (dokumentWF == null)
            {
                referenceTableName = "";
                referenceCode = 0;
                createShowInferiorsButton = true;
            }

            startInit(referenceTableName, referenceCode, createShowInferiorsButton);
        }

        #endregion

        #region Public functions

        /// <summary>
        /// ShowDialog is reached only when testCLR returns true. EnableModelessKeyboardInterop lets
        /// the WPF window get keyboard input when it is opened from a Windows Forms host.
        /// </summary>
        public void showWindow()
        {
            if (testCLR())
            {
                ElementHost.EnableModelessKeyboardInterop(ParentWindow);
                ParentWindow.ShowDialog();
            }
            else
            {
                ParentWindow = null;
            }
        }

        #endregion

        #region Event Handlers WPF

        /// <summary>
        /// Runs once the window is loaded. It collapses toolbar items and pop-ups that do not apply
        /// here and hooks both click and drop-down handlers to each toolbar item. It then loads the
        /// data and records the starting tab. Grid and tab handlers are subscribed after initData,
        /// so the selection set by the first refreshData does not run them.
        /// </summary>
        private void window_Loaded(object sender, RoutedEventArgs routedEventArgs)
        {
            ParentWindow.SetItemVisibility(WpfAspeControls.ToolBarButtonKeys.EditingDocRights, Visibility.Collapsed);
            ParentWindow.SetItemVisibility(WpfAspeControls.ToolBarButtonKeys.ArchiveDocument, Visibility.Collapsed);
            ParentWindow.SetItemVisibility(WpfAspeControls.ToolBarButtonKeys.EditingSeznam, Visibility.Collapsed);
            // EditingSeznam is collapsed above and shown again only for callers that allowed
            // showing inferior documents.
            if (createShowInferiorsButton)
            {
                ParentWindow.SetItemVisibility(WpfAspeControls.ToolBarButtonKeys.EditingSeznam, Visibility.Visible);
            }

            ParentWindow.SetPopUpVisibility(WpfAspeControls.ToolBarButtonKeys.FirstRecord, Visibility.Collapsed);
            ParentWindow.SetPopUpVisibility(WpfAspeControls.ToolBarButtonKeys.PreviousRecord, Visibility.Collapsed);
            ParentWindow.SetPopUpVisibility(WpfAspeControls.ToolBarButtonKeys.NextRecord, Visibility.Collapsed);
            ParentWindow.SetPopUpVisibility(WpfAspeControls.ToolBarButtonKeys.LastRecord, Visibility.Collapsed);
            ParentWindow.SetPopUpVisibility(WpfAspeControls.ToolBarButtonKeys.SaveRecord, Visibility.Collapsed);
            ParentWindow.SetPopUpVisibility(WpfAspeControls.ToolBarButtonKeys.DeleteRecord, Visibility.Collapsed);
            ParentWindow.SetPopUpVisibility(WpfAspeControls.ToolBarButtonKeys.LeaveRecord, Visibility.Collapsed);
            ParentWindow.SetPopUpVisibility(WpfAspeControls.ToolBarButtonKeys.EditingSeznam, Visibility.Collapsed);
            ParentWindow.SetPopUpVisibility(WpfAspeControls.ToolBarButtonKeys.Details, Visibility.Collapsed);

            // Split buttons and other items are cast to different types, but both get the same
            // Click and Opened handlers.
            foreach (var item in ParentWindow.MainToolBar.Items)
            {
                if (item is WpfAspeControls.ToolBarSplitButton)
                {
                    (item as WpfAspeControls.ToolBarSplitButton).Click += this.mainToolBar_ToolBarButtonClick;
                    (item as WpfAspeControls.ToolBarSplitButton).Opened += this.mainToolBar_ToolBarSplitElementClick;
                }
                else
                {
                    (item as WpfAspeControls.ToolBarDropDownButtonn).Click += this.mainToolBar_ToolBarButtonClick;
                    (item as WpfAspeControls.ToolBarDropDownButtonn).Opened += this.mainToolBar_ToolBarSplitElementClick;
                }
            }
            isShowingInferiors = false;
            initData();
            // The starting tab is the detail tab only when the third constructor was given a
            // document.
            if (dokumentWF == null)
            {
                predchoziVybrannyTab = tabSeznam.Name;
            }
            else
            {
                predchoziVybrannyTab = tabDetail.Name;
            }
            tabControlDokumenty.SelectionChanged += this.tabControlDokumenty_SelectionChanged;
            dgSeznam.MouseDoubleClick += this.dgSeznam_DoubleClick;
            dgSeznam.SelectionChanged += this.dgSeznam_OnSelectionChanged;
            dgSeznam.MouseRightButtonUp += this.dgSeznam_OnMouseRightButtonUp;
            dgSeznam.MouseRightButtonDown += this.dgSeznam_OnMouseRightButtonDown;
            // Mouse-wheel turns over the messages list are forwarded to the detail's scroll
            // viewer.
            dokumentDetail.detailDokument.ctrlZpravy.lbMessages.PreviewMouseWheel += this.RD_MouseWheel;
            dgSeznam.Drop += this.dgSeznam_OnDrop;
        }

        #region Window Leak fix

        /// <summary>
        /// Calls OdhlaseniLicenceModulu when the window closes while
        /// wpfModulDMSControl.IsWindowShowed is false.
        /// </summary>
        private void window_Closed(object sender1, EventArgs eventArgs)
        {
            if (!AspeClient.modulDMS.wpfModulDMSControl.IsWindowShowed)
            {
                wpfModulDMSControl.OdhlaseniLicenceModulu();
            }
        }

        #endregion Window Leak fix

        #region Scrollviewer
        /// <summary>
        /// A wheel delta of +120 lowers the vertical offset by 120, so the detail scrolls up by
        /// that amount.
        /// </summary>
        private void RD_MouseWheel(object sender, MouseWheelEventArgs e)
        {
            this.dokumentDetail.detailDokument.dokumentDetailScroll.ScrollToVerticalOffset(this.dokumentDetail.detailDokument.dokumentDetailScroll.VerticalOffset - e.Delta);
        }
        #endregion Scrollviewer
        
        //mainToolBar - bind
        private void mainToolBar_ToolBarButtonClick(object sender, RoutedEventArgs key)
        {
            // The navigation, new, leave and list buttons act only after SaveDocumentIfNeeded; the
            // PostSaveAction passed here tells docHelper_OnDocumentSaved what to do next.
            // getDirectory supplies a directory only for a document not yet saved.
            var button = key.Source as WpfAspeControls.IToolBarButton;

            if (button == null)
                return;

            switch (button.ButtonKey)
            {
                case WpfAspeControls.ToolBarButtonKeys.FirstRecord:
                    docHelper.SaveDocumentIfNeeded(dokumentDetail.Document, getDirectory(dokumentDetail.Document), PostSaveAction.GoToFirst);
                    break;

                case WpfAspeControls.ToolBarButtonKeys.PreviousRecord:
                    docHelper.SaveDocumentIfNeeded(dokumentDetail.Document, getDirectory(dokumentDetail.Document), PostSaveAction.GoToPrevious);
                    break;

                case WpfAspeControls.ToolBarButtonKeys.NextRecord:
                    docHelper.SaveDocumentIfNeeded(dokumentDetail.Document, getDirectory(dokumentDetail.Document), PostSaveAction.GoToNext);
                    break;

                case WpfAspeControls.ToolBarButtonKeys.LastRecord:
                    docHelper.SaveDocumentIfNeeded(dokumentDetail.Document, getDirectory(dokumentDetail.Document), PostSaveAction.GoToLast);
                    break;

                case WpfAspeControls.ToolBarButtonKeys.SaveRecord:

                    // The state is read before saving, since saving can change it; a document that
                    // was Created gets its new grid row selected afterwards.
                    Aldemex.Dms.Shared.Enums.ObjectState state = dokumentDetail.Document.State;

                    // When a document and file came through the third constructor, they are saved
                    // together, and dokumentWF then follows the detail's document so DokumentWF
                    // returns it.
                    if (dokumentWF != null && fileInfoWF != null)
                    {
                        docHelper.SaveDocument(dokumentDetail.Document, getDirectory(dokumentDetail.Document), fileInfoWF);
                        dokumentWF = dokumentDetail.Document;
                    }
                    else
                        docHelper.SaveDocument(dokumentDetail.Document, getDirectory(dokumentDetail.Document));
                    if (state == Aldemex.Dms.Shared.Enums.ObjectState.Created)
                        setSelectionDocumentByCode();
                    break;

                case WpfAspeControls.ToolBarButtonKeys.DeleteRecord:
                    // getSelectedDocument returns a row built from the detail when the detail
                    // holds an unsaved new document, so that document is the one passed to
                    // DeleteDocument.
                    docHelper.DeleteDocument(getSelectedDocument());
                    break;

                case WpfAspeControls.ToolBarButtonKeys.NewRecord:
                    docHelper.SaveDocumentIfNeeded(dokumentDetail.Document, getDirectory(dokumentDetail.Document), PostSaveAction.NewDocument);
                    break;

                case WpfAspeControls.ToolBarButtonKeys.LeaveRecord:
                    // The tab handler is detached only while the save runs and is attached again
                    // before tabSeznam is selected. The switch to the list therefore still goes
                    // through tabControlDokumenty_SelectionChanged.
                    tabControlDokumenty.SelectionChanged -= this.tabControlDokumenty_SelectionChanged;
                    docHelper.SaveDocumentIfNeeded(dokumentDetail.Document, getDirectory(dokumentDetail.Document), PostSaveAction.RefreshData);
                    tabControlDokumenty.SelectionChanged += this.tabControlDokumenty_SelectionChanged;
                    tabSeznam.IsSelected = true;
                    break;

                case WpfAspeControls.ToolBarButtonKeys.EditingSeznam:
                    // EditingSeznam and ExtractList form a toggle. Each press saves with
                    // ExpandCollapse, which flips isShowingInferiors and refreshes. It then swaps
                    // the button's image and key, so the next press lands in the other case.
                    var splitButtonSeznam = key.Source as WpfAspeControls.ToolBarSplitButton;

                    if (splitButtonSeznam == null)
                        return;

                    docHelper.SaveDocumentIfNeeded(dokumentDetail.Document, getDirectory(dokumentDetail.Document), PostSaveAction.ExpandCollapse);

                    splitButtonSeznam.setContentImg(ParentWindow.Rozvazano);
                    splitButtonSeznam.ButtonKey = WpfAspeControls.ToolBarButtonKeys.ExtractList;
                    break;
                case WpfAspeControls.ToolBarButtonKeys.ExtractList:
                    var splitButtonList = key.Source as WpfAspeControls.ToolBarSplitButton;

                    if (splitButtonList == null)
                        return;

                    docHelper.SaveDocumentIfNeeded(dokumentDetail.Document, getDirectory(dokumentDetail.Document), PostSaveAction.ExpandCollapse);

                    splitButtonList.setContentImg(ParentWindow.Svazano);
                    splitButtonList.ButtonKey = WpfAspeControls.ToolBarButtonKeys.EditingSeznam;
                    break;
                case WpfAspeControls.ToolBarButtonKeys.Details:

                    // Downloads the current version file of the selected grid row, passing false;
                    // a row that is not a DocumentRowDto arrives as null.
                    docHelper.DownloadActualVersionFile(dgSeznam.SelectedItem as DocumentRowDto, false);
                    break;
            }
        }

        //mainToolBar - bind
        private void mainToolBar_ToolBarSplitElementClick(object sender, RoutedEventArgs key)
        {
            // Runs when a drop-down opens and rebuilds its menu each time, so enabled states match
            // the current selection. The selected document is read once here and captured by each
            // item's click handler.
            var button = key.Source as WpfAspeControls.IToolBarButton;

            if (button == null)
                return;

            var selectedDocument = getSelectedDocument();

            switch (button.ButtonKey)
            {
                case WpfAspeControls.ToolBarButtonKeys.NewRecord:
                    var splitButton = key.Source as WpfAspeControls.ToolBarSplitButton;

                    if (splitButton == null)
                        return;

                    var stackPanel = new StackPanel();

                    var newDocument = new MenuItem { Header = DokumentyStrings.strMenu_NewDocument, Template = (ControlTemplate)Resources["MenuItemControlTemplateBase"] };
                    newDocument.Click += (ss, ee) =>
                        {
                            docHelper.SaveDocumentIfNeeded(dokumentDetail.Document, getDirectory(dokumentDetail.Document), PostSaveAction.NewDocument);
                        };
                    stackPanel.Children.Add(newDocument);

                    // Enabled only with a selected document; its Code is passed along with the
                    // save request.
                    var newSubDocument = new MenuItem { Header = DokumentyStrings.strMenu_NewSubDocument, Template = (ControlTemplate)Resources["MenuItemControlTemplateBase"], IsEnabled = selectedDocument != null};
                    newSubDocument.Click += (ss, ee) =>
                    {
                        if (selectedDocument == null)
                            return;
                        docHelper.SaveDocumentIfNeeded(dokumentDetail.Document, getDirectory(dokumentDetail.Document), PostSaveAction.NewSubDocument, selectedDocument.Code);
                    };
                    stackPanel.Children.Add(newSubDocument);

                    // Whether a new version is allowed is decided by
                    // RightsHelper.CanInsertNewVersion for the selection at opening time.
                    var newDocumentVersion = new MenuItem { Header = DokumentyStrings.strMenu_NewDocumentVersion, IsEnabled = RightsHelper.CanInsertNewVersion(selectedDocument), Template = (ControlTemplate)Resources["MenuItemControlTemplateBase"] };
                    newDocumentVersion.Click += (ss, ee) =>
                        {
                            docHelper.SaveDocumentIfNeeded(dokumentDetail.Document, getDirectory(dokumentDetail.Document), PostSaveAction.NewDocumentVersion, selectedDocument);
                        };
                    stackPanel.Children.Add(newDocumentVersion);

                    splitButton.DropDownContent = stackPanel;
                    break;

                case WpfAspeControls.ToolBarButtonKeys.DocumentClipboard:
                    var tbbAkce = key.Source as WpfAspeControls.ToolBarDropDownButtonn;

                    if (tbbAkce == null)
                        return;

                    var stackPanelList = new StackPanel();

                    // Enabled only when a document is selected, its state is Saved or Updated, and
                    // it is not already in the clipboard.
                    var clipboardAddSelected = new MenuItem
                    {
                        Header = DokumentyStrings.strMenu_AddDocumentToClipboard,
                        IsEnabled = selectedDocument != null && (selectedDocument.State == Aldemex.Dms.Shared.Enums.ObjectState.Saved || selectedDocument.State == Aldemex.Dms.Shared.Enums.ObjectState.Updated) && !Selections.IsDocumentInClipboard(selectedDocument),
                        Template = (ControlTemplate)Resources["MenuItemControlTemplateBase"]
                    };

                    clipboardAddSelected.Click += (ss, ee) =>
                    {
                        // The save comes first; the AddDocumentToClipboard post-save action adds
                        // the document. The drop-down is then closed.
                        docHelper.SaveDocumentIfNeeded(dokumentDetail.Document, getDirectory(dokumentDetail.Document), PostSaveAction.AddDocumentToClipboard, selectedDocument);

                        ((Xceed.Wpf.Toolkit.DropDownButton)tbbAkce).IsOpen = false;
                    };
                    stackPanelList.Children.Add(clipboardAddSelected);

                    var clipboardShow = new MenuItem { Header = DokumentyStrings.strMenu_ShowDocumentClipboard, Template = (ControlTemplate)Resources["MenuItemControlTemplateBase"] };
                    clipboardShow.Click += (ss, ee) =>
                        {
                            new SchrankaSpravce().showWindow();
                        };
                    stackPanelList.Children.Add(clipboardShow);

                    // Enabled for a selected document that is not in the Created state; after the
                    // save, docHelper_OnDocumentSaved opens the clipboard picker.
                    var clipboardWorkFlow = new MenuItem { Header = DokumentyStrings.strMenu_CreateReferenceFromClipboard, Template = (ControlTemplate)Resources["MenuItemControlTemplateBase"], IsEnabled = selectedDocument != null && selectedDocument.State != Aldemex.Dms.Shared.Enums.ObjectState.Created };
                    clipboardWorkFlow.Click += (ss, ee) =>
                        {
                            docHelper.SaveDocumentIfNeeded(dokumentDetail.Document, getDirectory(dokumentDetail.Document), PostSaveAction.AddReferencesFromClipboard, selectedDocument);
                        };
                    stackPanelList.Children.Add(clipboardWorkFlow);

                    tbbAkce.DropDownContent = stackPanelList;
                    break;
            }
        }

        //tabControlDocuments - TabSeznam
        private void tabControlDokumenty_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            // Also reached through the grid's routed SelectionChanged unless
            // dgSeznam_OnSelectionChanged marks it handled.
            if (sender == null)
                return;
            
            // Moving to the detail with no selection switches back to the list. A Created document
            // is not reloaded, and any other document is loaded by its code.
            if (((TabControl)sender).SelectedItem == tabDetail)
            {
                var selectedDocument = getSelectedDocument();
                if (selectedDocument == null)
                {
                    tabSeznam.IsSelected = true;
                    updateToolBarButtons();
                    return;
                }

                if (selectedDocument.State != Aldemex.Dms.Shared.Enums.ObjectState.Created)
                {
                    docHelper.LoadDocument(selectedDocument.Code);
                }
                predchoziVybrannyTab = tabDetail.Name;
            }

            // Going to the list clears the detail. The grid is refreshed only when the previous
            // tab was not the list, for example when coming back from the detail.
            if (((TabControl)sender).SelectedItem == tabSeznam)
            {
                dokumentDetail.Document = null;
                if (predchoziVybrannyTab != tabSeznam.Name)
                {
                    refreshData();
                    predchoziVybrannyTab = tabSeznam.Name;
                    updateToolBarButtons();
                }
            }
            // Runs on every path, so the refresh branch updates the toolbar twice.
            updateToolBarButtons();
        }

        private void dokumentDetail_OnFileDownloadRequested(object sender, FileDownloadRequestedEventArgs args)
        {
            // Downloads the version named by the detail control, passing true.
            docHelper.DownloadFile(args.Version, true);
        }

        private void dokumentDetail_OnSetFavoriteRequested(object sender, SetFavoriteRequestedEventArgs args)
        {
            docHelper.SwitchDocumentFavorite(args.Document);
        }

        private void dokumentDetail_OnSaveDocumentRequested(object sender, SaveDocumentRequestedEventArgs args)
        {
            docHelper.SaveDocument(args.Document, getDirectory(args.Document));
        }

        private void dokumentDetail_OnLoadDocumentRequested(object sender, LoadDocumentRequestedEventArgs args)
        {
            // Loads the specific version the user picked in the detail, not just the document.
            docHelper.LoadDocument(args.Document.Code, args.SelectedVersion.Code);
        }

        private void dokumentDetail_OnNewDocumentVersionRequested(object sender, NewDocumentVersionRequestedEventArgs args)
        {
            // The selected document travels as post-save data and is read back in the
            // NewDocumentVersion case.
            docHelper.SaveDocumentIfNeeded(args.Document, getDirectory(args.Document), PostSaveAction.NewDocumentVersion, getSelectedDocument());
        }

        //DataGridSeznam
        private void dgSeznam_OnSelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            // SelectionChanged bubbles in WPF; marking it handled keeps grid selection changes
            // from reaching the tab control's SelectionChanged handler.
            e.Handled = true;
            if (dgSeznam.ItemsSource != null)
            {
                updateToolBarButtons();
                // While the detail is shown, a new grid selection loads that document. This is how
                // First, Previous, Next and Last refresh the detail after
                // docHelper_OnDocumentSaved moves the index.
                if (tabDetail.IsSelected && dgSeznam.SelectedItem != null)
                {
                    docHelper.LoadDocument(((DocumentRowDto)dgSeznam.SelectedItem).Code);
                    predchoziVybrannyTab = tabDetail.Name;
                }
            }
        }

        private void dgSeznam_OnMouseRightButtonDown(object sender, MouseButtonEventArgs e)
        {
            // Marked handled on press; selection and menu are handled on release in
            // dgSeznam_OnMouseRightButtonUp.
            e.Handled = true;
        }

        //Vyvola kontextove menu
        private void dgSeznam_OnMouseRightButtonUp(object sender, MouseButtonEventArgs e)
        {
            // A click on a row selects it and shows the document menu; a click elsewhere shows the
            // free-space menu with only "new document".
            var document = getDocumentUnderMouse();

            ContextMenu menu;
            if (document == null)
            {
                menu = generateFreeSpaceMenu();
            }
            else
            {
                dgSeznam.SelectedItem = document;
                menu = generateDocumentMenu(document);
            }

            showMenu(menu);

            e.Handled = true;
        }

        //Pro dvojklick na dokument
        private void dgSeznam_DoubleClick(object sender, MouseButtonEventArgs e)
        {
            // Only a double-click on a row acts. The non-silent switch lets the tab handler load
            // the document.
            var selectedDocument = getDocumentUnderMouse();
            if (selectedDocument == null)
                return;
            dgSeznam.SelectedItem = selectedDocument;
            switchToDetail(false);
        }

        private void dgSeznam_OnDrop(object sender, DragEventArgs e)
        {
            // Only file drops are accepted; other data, or an empty file list, returns without
            // action.
            var files = e.Data.GetData(DataFormats.FileDrop) as string[];
            if (files == null)
                return;
            var fileInfos = files.Select(f => new FileInfo(f)).ToList();
            if (fileInfos.Count == 0)
                return;
            var document = getDocumentUnderMouse();
            // Files dropped on free space become new documents linked to the reference. Files
            // dropped on a row go to DropFilesOnDocument for that row. Neither call gets a
            // directory.
            if (document == null)
            {
                docHelper.DropFiles(fileInfos, default(DirectoryRowDto), referenceCode, referenceTableCode);
            }
            else
            {
                docHelper.DropFilesOnDocument(fileInfos, document, default(DirectoryRowDto), referenceCode, referenceTableCode);
            }
        }
        #endregion Event Handlers WPF

        #region Event Handlers DocumentHelper

        private void docHelper_OnNewSingleDocumentCreated(object sender, EventArgs eventArgs)
        {
            // The switch is silent so the tab handler does not run for the new document;
            // switchToDetail updates the toolbar itself.
            switchToDetail(true);
        }

        private void docHelper_OnDocumentSaved(object sender, DocumentSavedEventArgs e)
        {
            // Most cases go ahead unless the save was both Triggered and Cancelled; for example,
            // Triggered true with Cancelled false still proceeds. The navigation cases skip this
            // check.
            switch (e.PostSaveAction)
            {
                case PostSaveAction.Unspecified:
                    if (!e.Triggered || !e.Cancelled)
                    {
                        // On the detail tab a delete leaves to the list and any other save reloads
                        // the saved code and version; on the list tab the grid is refreshed.
                        if ((tabControlDokumenty.SelectedItem == tabDetail))
                        {
                            if (e.SaveType == DocumentSaveType.Delete)
                            {
                                detailLeave(true);
                            }
                            else
                            {
                                docHelper.LoadDocument(e.Code, e.VersionCode);
                            }
                        }
                        else
                        {
                            refreshData();
                        }
                    }
                    break;

                case PostSaveAction.GoToFirst:
                    // Only changes the index when it is above 0; the detail then follows through
                    // dgSeznam_OnSelectionChanged.
                    if (dgSeznam.SelectedIndex > 0)
                    {
                        dgSeznam.SelectedIndex = 0;
                    }
                    break;

                case PostSaveAction.GoToPrevious:
                    if (dgSeznam.SelectedIndex > 0)
                    {
                        dgSeznam.SelectedIndex--;
                    }
                    break;

                case PostSaveAction.GoToNext:
                    // With 5 rows, index 3 moves to 4 and index 4 stays.
                    if (dgSeznam.SelectedIndex < dgSeznam.ItemsSource.OfType<DocumentRowDto>().Count() - 1)
                    {
                        dgSeznam.SelectedIndex++;
                    }
                    break;

                case PostSaveAction.GoToLast:
                    // With 5 rows, any index below 4 jumps to 4.
                    if (dgSeznam.SelectedIndex < dgSeznam.ItemsSource.OfType<DocumentRowDto>().Count() - 1)
                    {
                        dgSeznam.SelectedIndex = dgSeznam.ItemsSource.OfType<DocumentRowDto>().Count() - 1;
                    }
                    break;

                case PostSaveAction.LeaveDetail:
                    // Passes false only when the save was Triggered and Cancelled, which keeps the
                    // user on the detail.
                    detailLeave((!(e.Triggered && e.Cancelled)));
                    break;

                case PostSaveAction.NewDocument:
                    if (!e.Triggered || !e.Cancelled)
                    {
                        newDocument();
                    }
                    break;

                case PostSaveAction.NewSubDocument:
                    if (!e.Triggered || !e.Cancelled)
                    {
                        // e.Code is passed as the parent document code.
                        newDocument(e.Code);
                    }
                    break;

                case PostSaveAction.NewDocumentVersion:
                    if (!e.Triggered || !e.Cancelled)
                    {
                        // PostSaveActionData carries the row given with the save request; a value
                        // that is not a DocumentRowDto arrives as null.
                        docHelper.NewDocumentVersion(e.PostSaveActionData as DocumentRowDto);
                    }
                    break;

                case PostSaveAction.RefreshData:
                    if (!e.Triggered || !e.Cancelled)
                    {
                        refreshData();
                    }
                    break;

                case PostSaveAction.ExpandCollapse:
                    if (!e.Triggered || !e.Cancelled)
                    {
                        if (isShowingInferiors)
                        {
                            isShowingInferiors = false;
                        }
                        else
                        {
                            isShowingInferiors = true;
                        }
                        refreshData();
                    }
                    break;

                case PostSaveAction.AddDocumentToClipboard:
                    if (!e.Triggered || !e.Cancelled)
                    {
                        Selections.AddDocumentToClipboard(e.PostSaveActionData as DocumentRowDto);
                    }
                    break;

                case PostSaveAction.AddReferencesFromClipboard:
                    if (!e.Triggered || !e.Cancelled)
                    {
                        // The picker is given the user and reference, and its Closed handler is
                        // attached before it is shown.
                        var schrankaVyber = new SchrankaVyber(workingUser, referenceCode, referenceTableCode);

                        schrankaVyber.ParentWindow.Closed += (o, args) =>
                        {
                            // Nothing happens unless the picker was confirmed and at least one
                            // document was chosen.
                            if (!schrankaVyber.getDialogResult)
                                return;

                            var selectedDocuments = schrankaVyber.GetSelectedDocuments();
                            if (selectedDocuments.Count == 0)
                            {
                                return;
                            }

                            // Each new link gets its own negative code counting down from -1, so
                            // three documents give -1, -2 and -3.
                            int i = -1;
                            NewLinkDtoList links = new NewLinkDtoList();
                            foreach (var doc in selectedDocuments)
                            {
                                links.Items.Add(new NewLinkDto(i, Aldemex.Dms.Shared.Enums.ObjectState.Created, string.Empty) { DocumentCode = doc.Code, RecordCode = referenceCode, TableCode = referenceTableCode });
                                i--;
                            }
                            links.TotalRows = links.Items.Count;

                            // All links are sent in one call, and each SaveResultDto reports on
                            // one link.
                            List<SaveResultDto> saveResults = CommunicationsContainer.NewLinksSave(links);

                            // Any result other than Success shows one message box. The grid is
                            // refreshed in either case.
                            if (saveResults.Any(r => r.Result != Aldemex.Dms.Shared.Enums.SaveResult.Success))
                            {
                                errorSavingReferences(saveResults.ToList());
                            }

                            var selectedDocument = getSelectedDocument();
                            // The refresh keeps the current selection by code when that document
                            // is still in the list.
                            refreshGridData((selectedDocument != null) ? selectedDocument.Code : default(int?));

                        };
                        schrankaVyber.showWindow();
                    }
                    break;
            }
        }

        private void docHelper_OnMultipleDocumentSaveCompleted(object sender, EventArgs eventArgs)
        {
            // A batch save ends with a single grid refresh.
            refreshData();
        }

        #endregion Event Handlers DocumentHelper

        #region Handmade functions

        #region Init functions

        //Komunikace se serverem + predani druhu vzhledu (table)
        private void initData()
        {
            // A null result shows an error, closes the window and skips the rest of the setup.
            var initData = CommunicationsContainer.InitDataGet();
            if (initData == null)
            {
                MessageBox.Show(DokumentyStrings.strDMSServerError, "Aldemex", MessageBoxButton.OK, MessageBoxImage.Error);
                ParentWindow.Close();
                return;
            }

            // User and lookup tables are stored in Helper before dokumentDetail.InitUI and the
            // grid are set up.
            workingUser = initData.User;
            Helper.Attributes = initData.Attributes;
            Helper.Types = initData.Types;
            Helper.AldemexTables = initData.AldemexTables;

            dokumentDetail.InitUI();

            if (docHelper == null)
            {
                // Created only when no helper was supplied; its three events drive the post-save
                // logic in this control.
                docHelper = new DocumentHelper(workingUser, dokumentDetail);
                docHelper.NewSingleDocumentCreated += docHelper_OnNewSingleDocumentCreated;
                docHelper.DocumentSaved += docHelper_OnDocumentSaved;
                docHelper.MultipleDocumentSaveCompleted += docHelper_OnMultipleDocumentSaveCompleted;
            }

            if (dokumentWF == null)
            {
                // The table code is resolved only when no document was passed in; otherwise
                // referenceTableCode stays 0.
                referenceTableCode = getReferenceTableCode();
            }

            // The columns are built before refreshData fills the rows.
            initGridSeznam();
            refreshData();
        }

        #region CLR functions

        private bool testCLR()
        {
            // When CLR is disabled, it is enabled automatically if ModulASPESpravce.JeToSingl is
            // true. Otherwise the user gets a message and the window is not shown.
            if (!modulDMS.IsClrEnabled())
            {
                if (ModulASPESpravce.JeToSingl)
                {
                    modulDMS.SetCLREnabled();
                    return true;
                }

                MessageBox.Show(DokumentyStrings.strCLRsetOnEnable, "Aldemex", MessageBoxButton.OK);
                return false;
            }
            return true;
        }

        #endregion CLR functions

        private void startInit(string tableName, int code, bool canShowInferiors)
        {
            // The third constructor has already set these fields when it had a document, so the
            // arguments are ignored then.
            if (dokumentWF == null)
            {
                referenceTableName = tableName;
                referenceCode = code;
                createShowInferiorsButton = canShowInferiors;
            }

            // The module is fetched on every construction and shared with CommunicationsContainer
            // before the window is built.
            modulDMS = AspeClient.Tools.SdileneObjekty.ModulASPESpravce.VratModulDMS();

            CommunicationsContainer.ModulDms = modulDMS;

            initWindow();
        }

        private void initWindow()
        {
            ParentWindow = new WpfAspeControls.AspeWindow();
            ParentWindow.Title = title;
            // The control is placed into the new window through nastavDruhyRadek; Loaded and
            // Closed are handled here.
            ParentWindow.nastavDruhyRadek(this);

            ParentWindow.Loaded += this.window_Loaded;
            
            ParentWindow.Closed += this.window_Closed;

            // The window minimum adds room around the control; a control MinWidth of 600 gives
            // 630.
            ParentWindow.MinWidth = MinWidth + 30;
            ParentWindow.MinHeight = MinHeight + 90; //30 za toolbar + 60 za caption a border
        }

        private int getReferenceTableCode()
        {
            // Single throws when no table, or more than one, matches the name ignoring case.
            return Helper.AldemexTables.Single(t => t.Name.Equals(referenceTableName, StringComparison.InvariantCultureIgnoreCase)).Code;
        }

        private void initGridSeznam()
        {
            // Clearing first means a repeated call does not duplicate columns; each column comes
            // from the control's resources.
            dgSeznam.Columns.Clear();
            dgSeznam.Columns.Add((DataGridColumn)(Resources["ColumnNameTemplate"] as DataGridTemplateColumn));
            dgSeznam.Columns.Add((DataGridColumn)(Resources["ColumnVersionTemplate"] as DataGridTemplateColumn));
            dgSeznam.Columns.Add((DataGridColumn)(Resources["ColumnTypeTemplate"] as DataGridTemplateColumn));
            dgSeznam.Columns.Add((DataGridColumn)(Resources["ColumnCreatedTemplate"] as DataGridTemplateColumn));
            dgSeznam.Columns.Add((DataGridColumn)(Resources["ColumnCreatedByTemplate"] as DataGridTemplateColumn));
            dgSeznam.Columns.Add((DataGridColumn)(Resources["ColumnVersionCreatedTemplate"] as DataGridTemplateColumn));
            dgSeznam.Columns.Add((DataGridColumn)(Resources["ColumnVersionCreatedByTemplate"] as DataGridTemplateColumn));
            dgSeznam.Columns.Add((DataGridColumn)(Resources["ColumnFileSizeTemplate"] as DataGridTemplateColumn));
        }

        #endregion Init functions

        #region Grid functions

        private void refreshData()
        {
            // Refreshes without asking to keep any selection, so the first row is selected.
            refreshGridData();
        }

        private void refreshGridData(int? selectedDocumentCode = null)
        {
            // Each refresh asks the server again, using isShowingInferiors as it is at that
            // moment.
            var documentRowList = CommunicationsContainer.ReferencedDokumentLst(workingUser.Code, referenceCode, referenceTableCode, isShowingInferiors);

            dgSeznam.ItemsSource = documentRowList.Items;

            // If the requested code is in the new list, that row is selected and the method
            // returns before updateToolBarButtons. SingleOrDefault throws if two rows share that
            // code.
            if (selectedDocumentCode != null)
            {
                var document =
                    documentRowList.Items.SingleOrDefault(r => r.Code == selectedDocumentCode.Value);
                if (document != null)
                {
                    dgSeznam.SelectedItem = document;
                    return;
                }
            }
            // With no requested row, or one no longer listed, the first row is selected.
            dgSeznam.SelectedIndex = 0;

            updateToolBarButtons();
        }

        private void switchToDetail(bool silently)
        {
            // Does nothing when the detail is already shown, so predchoziVybrannyTab is not
            // touched then.
            if (tabDetail.IsSelected)
            {
                return;
            }

            if (silently)
            {
                // The silent path hides the tab change from tabControlDokumenty_SelectionChanged,
                // so no document is loaded, and updates the toolbar itself.
                tabControlDokumenty.SelectionChanged -= this.tabControlDokumenty_SelectionChanged;
                tabDetail.IsSelected = true;
                updateToolBarButtons();
                tabControlDokumenty.SelectionChanged += this.tabControlDokumenty_SelectionChanged;
            }
            else
            {
                tabDetail.IsSelected = true;
            }
            predchoziVybrannyTab = tabDetail.Name;
        }

        private void detailLeave(bool result)
        {
            // true shows the list, which runs the tab handler; false returns to the detail.
            if (result)
            {
                if (tabSeznam != null)
                    tabSeznam.IsSelected = true;
            }
            else
            {
                switchToDetail(false);
            }
        }

        #endregion Grid functions

        #region ToolBar functions

        //Nastaveni dostupnosti Toolbaru - enable/disable
        private void updateToolBarButtons()
        {
            // With 5 rows at index 0, First and Previous are off and Next and Last are on. At
            // index 4 it is the reverse. With no rows (index -1) all four are off.
            ParentWindow.SetItemEnabled(WpfAspeControls.ToolBarButtonKeys.FirstRecord, (dgSeznam.SelectedIndex > 0));
            ParentWindow.SetItemEnabled(WpfAspeControls.ToolBarButtonKeys.PreviousRecord, (dgSeznam.SelectedIndex > 0));
            ParentWindow.SetItemEnabled(WpfAspeControls.ToolBarButtonKeys.NextRecord, (dgSeznam.SelectedIndex < dgSeznam.ItemsSource.OfType<DocumentRowDto>().Count() - 1));
            ParentWindow.SetItemEnabled(WpfAspeControls.ToolBarButtonKeys.LastRecord, (dgSeznam.SelectedIndex < dgSeznam.ItemsSource.OfType<DocumentRowDto>().Count() - 1));

            ParentWindow.SetItemEnabled(WpfAspeControls.ToolBarButtonKeys.DeleteRecord, RightsHelper.CanDeleteDocument(getSelectedDocument()));

            // Save is enabled on every tab except the list.
            ParentWindow.SetItemEnabled(WpfAspeControls.ToolBarButtonKeys.SaveRecord, !(tabControlDokumenty.SelectedItem == tabSeznam));
        }

        #endregion ToolBar functions

        #region Get functions

        private DocumentRowDto getSelectedDocument()
        {
            DocumentRowDto document = null;
            document = dgSeznam.SelectedItem as DocumentRowDto;
            // While the detail holds a Created document, a row built from its code, state and
            // stamp is returned instead of the grid row.
            if (dokumentDetail.Document != null && dokumentDetail.Document.State == Aldemex.Dms.Shared.Enums.ObjectState.Created)
            {
                document = new DocumentRowDto(dokumentDetail.Document.Code, Aldemex.Dms.Shared.Enums.ObjectState.Created, dokumentDetail.Document.Stamp);
            }
            return document;
        }

        private DocumentRowDto getDocumentUnderMouse()
        {
            // Only a Border or TextBlock directly under the mouse yields a row, through its
            // DataContext; any other element counts as free space and gives null.
            var source = Mouse.DirectlyOver;

            if (source is Border)
            {
                return (source as Border).DataContext as DocumentRowDto;
            }

            if (source is TextBlock)
            {
                return (source as TextBlock).DataContext as DocumentRowDto;
            }

            return null;
        }

        #endregion Get functions

        #region New Document Functions

        private void newDocument(int? parentDocumentCode = null)
        {
            // The directory picker is opened non-modally, so the document is created from its
            // Closed handler. A cancel or an empty choice stops there.
            var childWindow = new VyberAdresare(workingUser);
            childWindow.Closed += (a, d) =>
            {
                if (!childWindow.getDialogResult)
                    return;

                if (childWindow.SelectedDirectory == null)
                {
                    return;
                }

                // Remembered so getDirectory can give it to later saves of the new document.
                lastSelectedDirectory = childWindow.SelectedDirectory;
                // The parent code, if any, and the reference are passed so the new document is
                // created under that parent and linked to this record.
                docHelper.NewDocument(lastSelectedDirectory, parentDocumentCode, referenceCode, referenceTableCode);
                switchToDetail(true);
                updateToolBarButtons();
            };
            childWindow.Show();
        }

        #endregion

        #region Context Menu Functions

        #region Menu Generators

        private ContextMenu generateDocumentMenu(DocumentRowDto document)
        {
            // Items are enabled by RightsHelper checks on the clicked row. Their actions call
            // docHelper directly, without the save-if-needed step the toolbar uses.
            ContextMenu menu = new ContextMenu();

            var miDetail = new MenuItem { Header = DokumentyStrings.strMenu_Detail };
            miDetail.Click += (sender, args) => switchToDetail(false);
            menu.Items.Add(miDetail);

            var miNew = new MenuItem { Header = DokumentyStrings.strMenu_NewDocument };
            miNew.Click += (sender, args) => newDocument();
            menu.Items.Add(miNew);

            var miNewSub = new MenuItem() { Header = DokumentyStrings.strMenu_NewSubDocument, IsEnabled = document != null };
            miNewSub.Click += (sender, args) => newDocument(document.Code);
            menu.Items.Add(miNewSub);

            var miNewVersion = new MenuItem { Header = DokumentyStrings.strMenu_NewDocumentVersion, IsEnabled = RightsHelper.CanInsertNewVersion(document) };
            miNewVersion.Click += (sender, args) => docHelper.NewDocumentVersion(document);
            menu.Items.Add(miNewVersion);

            var miDelete = new MenuItem { Header = DokumentyStrings.strMenu_Delete, IsEnabled = RightsHelper.CanDeleteDocument(document) };
            miDelete.Click += (sender, args) => docHelper.DeleteDocument(document);
            menu.Items.Add(miDelete);

            // The header reads "remove" or "add" from IsFavorite at the time the menu is built.
            var miFavorites = new MenuItem { Header = document.IsFavorite ? DokumentyStrings.strMenu_RemoveFromFavorites : DokumentyStrings.strMenu_AddToFavorites };
            miFavorites.Click += (sender, args) => docHelper.SwitchDocumentFavorite(document.Code);
            menu.Items.Add(miFavorites);

            menu.Items.Add(new Separator());

            var miClipboardAdd = new MenuItem { Header = DokumentyStrings.strMenu_AddToClipboard, IsEnabled = !Selections.IsDocumentInClipboard(document) };
            miClipboardAdd.Click += (ss, ee) => Selections.AddDocumentToClipboard(document);
            menu.Items.Add(miClipboardAdd);

            var miDownload = new MenuItem { Header = DokumentyStrings.strMenu_Download, IsEnabled = RightsHelper.CanDownloadFile(document) };
            miDownload.Click += (sender, args) => docHelper.DownloadActualVersionFile(document, true);
            menu.Items.Add(miDownload);

            menu.Items.Add(new Separator());

            var miProperties = new MenuItem { Header = DokumentyStrings.strMenu_Properties, IsEnabled = RightsHelper.CanEditDocumentProperties(document) };
            miProperties.Click += (sender, args) => docHelper.EditDocumentRights(document);
            menu.Items.Add(miProperties);

            return menu;
        }

        private ContextMenu generateFreeSpaceMenu()
        {
            var menu = new ContextMenu();
            var miNew = new MenuItem { Header = DokumentyStrings.strMenu_NewDocument };
            miNew.Click += (sender, args) => newDocument();
            menu.Items.Add(miNew);

            return menu;
        }

        #endregion Menu Generators

        #region Menu functions

        private static void showMenu(ContextMenu menu)
        {
            // The menu is opened and then placed at offsets taken from Mouse.GetPosition(null).
            menu.IsOpen = true;
            menu.VerticalOffset = Mouse.GetPosition(null).Y;
            menu.HorizontalOffset = Mouse.GetPosition(null).X;
        }

        #endregion Menu functions

        #endregion Context Menu Functions

        private void errorSavingReferences(List<SaveResultDto> saveResults)
        {
            string message;
            string header;
            // When any result has code 900, the message includes the InternalError of the first
            // such result. Otherwise the duplicate-references message is shown. Both format
            // strings also get a newline argument.
            if (saveResults.Any(r => (int)r.Result == 900) == true)
            {
                message = string.Format(DokumentyStrings.strReferencovaneDokumenty_ErrorSavingReferencesMessage, saveResults.First(r => (int)r.Result == 900).InternalError, System.Environment.NewLine);
                header = DokumentyStrings.strReferencovaneDokumenty_ErrorSavingReferencesHeader;
            }
            else
            {
                message = string.Format(DokumentyStrings.strReferencovaneDokumenty_DuplicateReferencesMessage, System.Environment.NewLine);
                header = DokumentyStrings.strReferencovaneDokumenty_DuplicateReferencesHeader;
            }

            MessageBox.Show(message, header, MessageBoxButton.OK);
        }

        private DirectoryRowDto getDirectory(DocumentBo document)
        {
            // Only a document still in the Created state gets a directory; a null or saved
            // document gets the default value.
            if (document == null || document.State != Aldemex.Dms.Shared.Enums.ObjectState.Created)
                return default(DirectoryRowDto);

            return lastSelectedDirectory;
        }

        private void setSelectionDocumentByCode()
        {
            // The detail's code is looked up in the current grid items. If no row matches, the
            // selection is left as it is.
            int code = dokumentDetail.Document.Code;
            if (code != -1)
            {
                foreach (var item in dgSeznam.ItemsSource)
                {
                    if (item is DocumentRowDto && (item as DocumentRowDto).Code == code)
                    {
                        dgSeznam.SelectedItem = item;
                        break;
                    }
                }
            }
            else
            {
                // A code of -1 selects the first row instead of searching.
                dgSeznam.SelectedIndex = 0;
            }
            // The detail tab is selected last, so the user stays on the saved document.
            tabDetail.IsSelected = true;
        }

        #endregion Handmade functions
    }
}
