/*
 * Shows the documents held in the clipboard (Selections) in a grid, lets the user tick rows, and
 * returns the ticked ones. The constructor builds the host window and the columns, then loads rows
 * with refreshGridData. Each row's CanBeReferenced is set by comparing it with the documents
 * already referenced for the given code and table code. Toolbar and context-menu handlers move the
 * selection or remove clipboard entries, and each removal reloads the grid. A caller runs
 * showWindow, then reads getDialogResult and GetSelectedDocuments.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Forms.Integration;
using System.Windows.Input;
using Aldemex.Dms.BusinessLayer.Classes;
using Aldemex.Dms.Shared.DataTransferObjects;
using AspeClient.modulDMS.Resources;
using WpfAspeControls;

namespace AspeClient.modulDMS.Akce
{
    public partial class SchrankaVyber {
        /// <summary>
        /// Replaced by new row objects on every refresh, so ticks set before a removal or a "remove
        /// all" are lost.
        /// </summary>
        private List<DocumentSelectionRow> documents;
        private readonly UserDto workingUser;
        /// <summary>
        /// Passed with referenceTableCode to ReferencedDokumentLst to find which clipboard
        /// documents are already referenced.
        /// </summary>
        private readonly int referenceCode;
        private readonly int referenceTableCode;

        /// <summary>
        /// Becomes true only through the OK button. Closing the window any other way leaves it at
        /// its last value, which starts as false.
        /// </summary>
        private bool myDialogResult;
        public bool getDialogResult {
            get { return myDialogResult; }
        }

        public AspeWindow ParentWindow { get; set; }

        /// <summary>
        /// Order matters: the columns and the grid need InitializeComponent, and refreshGridData
        /// calls updateToolBarButtons, which needs the ParentWindow created by initWindow.
        /// </summary>
        public SchrankaVyber(UserDto user, int code, int tableCode) {
            workingUser = user;
            referenceCode = code;
            referenceTableCode = tableCode;
            InitializeComponent();
            initWindow();
            initGridSchranka();
            refreshGridData();
        }

        /// <summary>
        /// ShowDialog blocks until one of the button handlers or the user closes the window.
        /// Keyboard interop is enabled first, as WindowsFormsIntegration requires before a WPF
        /// window is shown from Windows Forms.
        /// </summary>
        public void showWindow() {
            ElementHost.EnableModelessKeyboardInterop(ParentWindow);
            ParentWindow.ShowDialog();
        }

        /// <summary>
        /// Toolbar hiding and handler wiring are left to Window_Loaded, which this method
        /// subscribes.
        /// </summary>
        private void initWindow() {
            ParentWindow = new AspeWindow();
            ParentWindow.Title = DokumentyStrings.strSchrankaVyber_Title;
            ParentWindow.nastavDruhyRadek(this);
            ParentWindow.Loaded += Window_Loaded;
            ParentWindow.MinWidth = 700;
            ParentWindow.MinHeight = 500;
        }

        /// <summary>
        /// Filters the current rows by their tick. It returns an empty list when nothing is ticked
        /// and reflects only the rows from the latest refresh.
        /// </summary>
        public List<DocumentRowDto> GetSelectedDocuments() {
            return documents.Where(d => d.IsSelected).Select(document => document.Document).ToList();
        }

        /// <summary>
        /// Hides every toolbar item and popup entry that this dialog does not use. Hierarchy is
        /// hidden both as an item and as a popup entry.
        /// </summary>
        private void Window_Loaded(object sender, RoutedEventArgs routedEventArgs) {
            ParentWindow.SetItemVisibility(ToolBarButtonKeys.New, Visibility.Collapsed);
            ParentWindow.SetItemVisibility(ToolBarButtonKeys.Delete, Visibility.Collapsed);
            ParentWindow.SetItemVisibility(ToolBarButtonKeys.Reset, Visibility.Collapsed);
            ParentWindow.SetItemVisibility(ToolBarButtonKeys.Table, Visibility.Collapsed);
            ParentWindow.SetItemVisibility(ToolBarButtonKeys.Filter, Visibility.Collapsed);
            ParentWindow.SetItemVisibility(ToolBarButtonKeys.Find, Visibility.Collapsed);
            ParentWindow.SetItemVisibility(ToolBarButtonKeys.Hierarchy, Visibility.Collapsed);
            ParentWindow.SetPopUpVisibility(ToolBarButtonKeys.First, Visibility.Collapsed);
            ParentWindow.SetPopUpVisibility(ToolBarButtonKeys.Previous, Visibility.Collapsed);
            ParentWindow.SetPopUpVisibility(ToolBarButtonKeys.Next, Visibility.Collapsed);
            ParentWindow.SetPopUpVisibility(ToolBarButtonKeys.Last, Visibility.Collapsed);
            ParentWindow.SetPopUpVisibility(ToolBarButtonKeys.Cancel, Visibility.Collapsed);
            ParentWindow.SetPopUpVisibility(ToolBarButtonKeys.Hierarchy, Visibility.Collapsed);

            // Each toolbar item gets both the click and the open handler. The handlers then act
            // only on the button keys they recognise.
            foreach (var item in ParentWindow.MainToolBar.Items)
                if (item is ToolBarSplitButton)
                {
                    (item as ToolBarSplitButton).Click += mainToolBar_OnToolBarButtonClick;
                    (item as ToolBarSplitButton).Opened += mainToolBar_OnToolBarSplitElementClick;
                }
                else
                {
                    (item as ToolBarDropDownButtonn).Click += mainToolBar_OnToolBarButtonClick;
                    (item as ToolBarDropDownButtonn).Opened += mainToolBar_OnToolBarSplitElementClick;
                }

            // Recomputes the enabled states now that the toolbar's handlers are in place.
            updateToolBarButtons();
        }

        private void btnCancel_Click(object sender, RoutedEventArgs e) {
            myDialogResult = false;
            ParentWindow.Close();
        }

        private void btnOk_Click(object sender, RoutedEventArgs e) {
            myDialogResult = true;
            ParentWindow.Close();
        }

        /// <summary>
        /// The navigation rule, for example: with 5 rows and index 2, Next gives 3 and Last gives
        /// 4. At index 4 both do nothing, and at index 0 First and Previous do nothing.
        /// </summary>
        private void mainToolBar_OnToolBarButtonClick(object sender, RoutedEventArgs key) {
            if (!(key.Source is IToolBarButton)) return;
            var searchKey = ((IToolBarButton)key.Source).ButtonKey;

            switch (searchKey) {
                case ToolBarButtonKeys.First:
                    if (dgSchranka.SelectedIndex > 0) dgSchranka.SelectedIndex = 0;
                    break;
                case ToolBarButtonKeys.Previous:
                    if (dgSchranka.SelectedIndex > 0) dgSchranka.SelectedIndex--;
                    break;
                case ToolBarButtonKeys.Next:
                    // The row count is recomputed from ItemsSource on every click.
                    if (dgSchranka.SelectedIndex < dgSchranka.ItemsSource.OfType<DocumentSelectionRow>().Count() - 1) dgSchranka.SelectedIndex++;
                    break;
                case ToolBarButtonKeys.Last:
                    if (dgSchranka.SelectedIndex < dgSchranka.ItemsSource.OfType<DocumentSelectionRow>().Count() - 1) dgSchranka.SelectedIndex = dgSchranka.ItemsSource.OfType<DocumentSelectionRow>().Count() - 1;
                    break;
                case ToolBarButtonKeys.Cancel:
                    removeSelectedDocument();
                    break;
            }
        }

        /// <summary>
        /// Rebuilds the drop-down content each time it opens, so the "remove all" item is enabled
        /// only if the clipboard is non-empty at that moment.
        /// </summary>
        private void mainToolBar_OnToolBarSplitElementClick(object sender, RoutedEventArgs key) {
            if (!(key.Source is IToolBarButton)) return;
            var searchKey = ((IToolBarButton)key.Source).ButtonKey;

            switch (searchKey) {
                case ToolBarButtonKeys.PopUp:
                    // Only drop-down buttons can hold DropDownContent, so split buttons with this
                    // key are ignored.
                    if (!(key.Source is ToolBarDropDownButtonn)) return;

                    var panel = new StackPanel();

                    var menuItemRemoveAllDocuments = new MenuItem {
                        Header = DokumentyStrings.strMenu_RemoveAllDocumentsFromClipboard,
                        IsEnabled = Selections.GetDocumentsInClipboard().Count > 0,
                        Template = (ControlTemplate)Resources["MenuItemControlTemplateBase"]
                    };

                    menuItemRemoveAllDocuments.Click += (ss, ee) => {
                        Selections.RemoveAllDocumentsFromClipboard();
                        refreshGridData();
                    };

                    panel.Children.Add(menuItemRemoveAllDocuments);

                    ((ToolBarDropDownButtonn)key.Source).DropDownContent = panel;
                    break;
            }
        }
        
        /// <summary>
        /// updateToolBarButtons enumerates ItemsSource, so nothing is updated before data is bound.
        /// </summary>
        private void dgSchranka_OnSelectionChanged(object sender, SelectionChangedEventArgs e) {
            if (dgSchranka.ItemsSource != null) updateToolBarButtons();
        }

        /// <summary>
        /// Stops the right-button press from routing further. The context menu is built on button
        /// release instead.
        /// </summary>
        private void dgSchranka_OnMouseRightButtonDown(object sender, MouseButtonEventArgs e) {
            e.Handled = true;
        }

        /// <summary>
        /// The menu item is enabled only when a row lies under the pointer. Its click removes the
        /// grid's currently selected row.
        /// </summary>
        private void dgSchranka_OnMouseRightButtonUp(object sender, MouseButtonEventArgs e) {
            var document = getDocumentUnderMouse();

            var menu = new ContextMenu();
            var menuItemRemoveFromSchranka = new MenuItem {Header = DokumentyStrings.strMenu_RemoveFromClipboard, IsEnabled = document != null};

            menuItemRemoveFromSchranka.Click += (o, args) => {
                removeSelectedDocument();
            };

            menu.Items.Add(menuItemRemoveFromSchranka);

            showMenu(menu);
        }

        private void initGridSchranka() {
            // clear default columns
            dgSchranka.Columns.Clear();

            // init columns
            dgSchranka.Columns.Add(Resources["RightsIsSelectedTemplate"] as DataGridTemplateColumn);
            // Columns appear in this order after the template column added first.
            dgSchranka.Columns.Add(Resources["ColumnNameTemplate_Schranka"] as DataGridTemplateColumn);
            dgSchranka.Columns.Add(Resources["ColumnVersionTemplate_Schranka"] as DataGridTemplateColumn);
            dgSchranka.Columns.Add(Resources["ColumnTypeTemplate_Schranka"] as DataGridTemplateColumn);
            dgSchranka.Columns.Add(Resources["ColumnCreatedTemplate_Schranka"] as DataGridTemplateColumn);
            dgSchranka.Columns.Add(Resources["ColumnCreatedByTemplate_Schranka"] as DataGridTemplateColumn);
            dgSchranka.Columns.Add(Resources["ColumnVersionCreatedTemplate_Schranka"] as DataGridTemplateColumn);
            dgSchranka.Columns.Add(Resources["ColumnVersionCreatedByTemplate_Schranka"] as DataGridTemplateColumn);
            dgSchranka.Columns.Add(Resources["ColumnFileSizeTemplate_Schranka"] as DataGridTemplateColumn);
        }

        /// <summary>
        /// For example, with 3 rows: at index 0, First and Previous are disabled and Next and Last
        /// are enabled; at index 2 it is the reverse. With no selection (index -1) and at least one
        /// row, Next and Last stay enabled. With no rows, all four are disabled.
        /// </summary>
        private void updateToolBarButtons() {
            var selectedDocument = dgSchranka.SelectedItem as DocumentSelectionRow;

            ParentWindow.SetItemEnabled(ToolBarButtonKeys.Cancel, selectedDocument != null);
            ParentWindow.SetItemEnabled(ToolBarButtonKeys.First, dgSchranka.SelectedIndex > 0);
            ParentWindow.SetItemEnabled(ToolBarButtonKeys.Previous, dgSchranka.SelectedIndex > 0);
            ParentWindow.SetItemEnabled(ToolBarButtonKeys.Next, dgSchranka.SelectedIndex < dgSchranka.ItemsSource.OfType<DocumentSelectionRow>().Count() - 1);
            ParentWindow.SetItemEnabled(ToolBarButtonKeys.Last, dgSchranka.SelectedIndex < dgSchranka.ItemsSource.OfType<DocumentSelectionRow>().Count() - 1);
        }

        /// <summary>
        /// Does nothing without a selection. Afterwards the grid is reloaded and the selection
        /// returns to the first row.
        /// </summary>
        private void removeSelectedDocument() {
            var document = dgSchranka.SelectedItem as DocumentSelectionRow;
            if (document == null) return;

            Selections.RemoveDocumentFromClipboard(document.Document);
            refreshGridData();
            updateToolBarButtons();
        }

        private void refreshGridData() {
            // Fetched again on every refresh, so the referenceability flags follow the current
            // server state.
            var referencedDocuments = CommunicationsContainer.ReferencedDokumentLst(workingUser.Code, referenceCode, referenceTableCode, false).Items;
            documents = Selections.GetDocumentsInClipboard().Select(document => new DocumentSelectionRow(document)).ToList();

            // A row can be referenced when no already-referenced document has the same Code. An
            // empty reference list makes every row referenceable.
            foreach (var document in documents) document.CanBeReferenced = referencedDocuments.All(r => r.Code != document.Document.Code);

            // Rebinding fires SelectionChanged, so the handler is detached during the swap. The
            // finally block reattaches it even if the assignment throws.
            dgSchranka.SelectionChanged -= dgSchranka_OnSelectionChanged;
            try {
                dgSchranka.ItemsSource = documents;
            } finally {
                dgSchranka.SelectionChanged += dgSchranka_OnSelectionChanged;
            }

            // Selects the first row and then updates the toolbar explicitly, so the button states
            // match the new rows.
            dgSchranka.SelectedIndex = 0;
            updateToolBarButtons();
        }

        private DocumentSelectionRow getDocumentUnderMouse() {
            // Returns a row only when the pointer is directly over a Border whose DataContext is a
            // row. Over any other element it returns null.
            if (!(Mouse.DirectlyOver is Border)) return null;
            return ((Border) Mouse.DirectlyOver).DataContext as DocumentSelectionRow;
        }

        /// <summary>
        /// The menu opens at the mouse point, so the offsets from it stay zero.
        /// </summary>
        private static void showMenu(ContextMenu menu) {
            menu.IsOpen = true;
            menu.VerticalOffset = 0;
            menu.HorizontalOffset = 0;
        }
    }

    /// <summary>
    /// Wraps a clipboard document with the user's tick and whether it may still be referenced. The
    /// document itself is fixed at construction.
    /// </summary>
    public class DocumentSelectionRow {

        public bool IsSelected { get; set; }
        public bool CanBeReferenced { get; set; }
        public DocumentRowDto Document { get; private set; }

        public DocumentSelectionRow(DocumentRowDto document) {
            Document = document;
        }
    }
}
