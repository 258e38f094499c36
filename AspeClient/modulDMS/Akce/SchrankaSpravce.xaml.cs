/*
 * Shows the documents that Selections holds in its clipboard in a grid inside an AspeWindow that
 * the control creates for itself, and lets the user remove them. The constructor builds the
 * window, adds the columns and loads the data. The window's Loaded handler hides unused toolbar
 * items and wires the click handlers. Navigation buttons move the grid selection. Delete and the
 * right-click menu remove the selected document from the clipboard and reload the grid, and every
 * reload selects the first row again.
 */
using System;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Forms.Integration;
using Aldemex.Dms.BusinessLayer.Classes;
using Aldemex.Dms.Shared.DataTransferObjects;
using WpfAspeControls;
using Xceed.Wpf.Toolkit;
using MessageBox = System.Windows.MessageBox;
using UserControl = System.Windows.Controls.UserControl;

namespace AspeClient.modulDMS.Akce
{
    /// <summary>
    ///     Interaction logic for SchrankaSpravce.xaml
    /// </summary>
    public partial class SchrankaSpravce : UserControl
    {
        /// <summary>
        /// Window that hosts this control; it is created in initWindow and shown modally by
        /// showWindow.
        /// </summary>
        public AspeWindow ParentWindow { get; set; }

        public SchrankaSpravce()
        {
            InitializeComponent();
            // initWindow runs before refreshGridData so that ParentWindow already exists if
            // selection handling reaches updateToolBarButtons, which calls into the window.
            initWindow();
            initGridChranka();
            refreshGridData();
        }

        public void showWindow()
        {
            // Lets keyboard input reach the WPF window when it is opened from a Windows Forms
            // host; ShowDialog then blocks until the window closes.
            ElementHost.EnableModelessKeyboardInterop(ParentWindow);
            ParentWindow.ShowDialog();
        }

        private void initWindow()
        {
            // A new window is created on every call, replacing any ParentWindow assigned earlier.
            ParentWindow = new AspeWindow();
            ParentWindow.Title = AspeClient.modulDMS.Resources.DokumentyStrings.strSchrankaSpravce_Title;
            // Passes this control to the window, which hosts it as its content.
            ParentWindow.nastavDruhyRadek(this);
            ParentWindow.Loaded += Window_Loaded;
            ParentWindow.MinWidth = 900;
            ParentWindow.MinHeight = 500;
        }

        /// <summary>
        /// Toolbar setup waits for the Loaded event, and the toolbar items are read from the window
        /// at that point.
        /// </summary>
        private void Window_Loaded(object sender, RoutedEventArgs routedEventArgs)
        {
            // Nastaveni viditelnosti
            ParentWindow.SetItemVisibility(ToolBarButtonKeys.Refresh, Visibility.Collapsed);
            ParentWindow.SetItemVisibility(ToolBarButtonKeys.New, Visibility.Collapsed);
            ParentWindow.SetItemVisibility(ToolBarButtonKeys.View, Visibility.Collapsed);
            ParentWindow.SetItemVisibility(ToolBarButtonKeys.Edit, Visibility.Collapsed);
            ParentWindow.SetItemVisibility(ToolBarButtonKeys.Search, Visibility.Collapsed);
            ParentWindow.SetItemVisibility(ToolBarButtonKeys.Help, Visibility.Collapsed);
            ParentWindow.SetItemVisibility(ToolBarButtonKeys.Export, Visibility.Collapsed);

            ParentWindow.SetPopUpVisibility(ToolBarButtonKeys.MoveFirst, Visibility.Collapsed);
            ParentWindow.SetPopUpVisibility(ToolBarButtonKeys.MoveBack, Visibility.Collapsed);
            ParentWindow.SetPopUpVisibility(ToolBarButtonKeys.MoveNext, Visibility.Collapsed);
            ParentWindow.SetPopUpVisibility(ToolBarButtonKeys.MoveLast, Visibility.Collapsed);
            ParentWindow.SetPopUpVisibility(ToolBarButtonKeys.Delete, Visibility.Collapsed);
            ParentWindow.SetPopUpVisibility(ToolBarButtonKeys.Export, Visibility.Collapsed);

            // Each item that is not a ToolBarSplitButton is treated as a ToolBarDropDownButtonn,
            // and both kinds get the same Click and Opened handlers.
            foreach (var item in ParentWindow.MainToolBar.Items)
            {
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
            }

            // Sets the initial enabled state of Delete and the navigation buttons from the current
            // selection.
            updateToolBarButtons();
        }


        private void mainToolBar_OnToolBarButtonClick(object sender, RoutedEventArgs key)
        {
            // The handler takes the button from the event's Source, not from sender, and ignores
            // sources that are not IToolBarButton.
            var tsender = key.Source as IToolBarButton;
            if (tsender == null) return;

            var toolbarButton = tsender.ButtonKey;

            switch (toolbarButton)
            {
                case ToolBarButtonKeys.MoveFirst:
                    // With nothing selected (index -1) or the first row selected (index 0), the
                    // handler returns without changing anything.
                    if (dgSchranka.SelectedIndex <= 0) return;
                    dgSchranka.SelectedIndex = 0;
                    break;

                case ToolBarButtonKeys.MoveBack:
                    if (dgSchranka.SelectedIndex <= 0) return;
                    dgSchranka.SelectedIndex--;
                    break;

                case ToolBarButtonKeys.MoveNext:
                    // The limit is the number of DocumentRowDto items minus one: with 5 rows the
                    // last index is 4, so at index 4 nothing happens.
                    if (dgSchranka.SelectedIndex >= dgSchranka.ItemsSource.OfType<DocumentRowDto>().Count() - 1) return;
                    dgSchranka.SelectedIndex++;
                    break;

                case ToolBarButtonKeys.MoveLast:
                    if (dgSchranka.SelectedIndex >= dgSchranka.ItemsSource.OfType<DocumentRowDto>().Count() - 1) return;
                    // Jumps straight to the last row; with 5 rows this sets SelectedIndex to 4.
                    dgSchranka.SelectedIndex = dgSchranka.ItemsSource.OfType<DocumentRowDto>().Count() - 1;
                    break;

                case ToolBarButtonKeys.Delete:
                    removeSelectedDocument();
                    break;
            }
        }

        /// <summary>
        /// The drop-down content is rebuilt every time the menu opens, so the menu item's enabled
        /// state matches the current clipboard count.
        /// </summary>
        private void mainToolBar_OnToolBarSplitElementClick(object sender, RoutedEventArgs key)
        {
            var tsender = key.Source as IToolBarButton;
            if (tsender == null) return;

            var toolbarButton = tsender.ButtonKey;

            if (toolbarButton == ToolBarButtonKeys.DocumentSelections)
                {
                    var toolbarSplitElement = key.Source as ToolBarDropDownButtonn;
                    if (toolbarSplitElement == null) return;

                    var myContextMenu = new StackPanel();
                    var myContextElementRemoveALL = new MenuItem
                    {
                        Header = AspeClient.modulDMS.Resources.DokumentyStrings.strMenu_RemoveAllDocumentsFromClipboard,
                        IsEnabled =
                            Selections.GetDocumentsInClipboard().Count > 0,
                        Template = (ControlTemplate)Resources["MenuItemControlTemplateBase"]
                    };

                    // After the clipboard is emptied, the grid is reloaded so that the removed
                    // rows disappear.
                    myContextElementRemoveALL.Click += delegate { Selections.RemoveAllDocumentsFromClipboard(); refreshGridData(); };
                    myContextMenu.Children.Add(myContextElementRemoveALL);
                    toolbarSplitElement.DropDownContent = myContextMenu;
                }
        }


        #region Events

        private void dgSchranka_OnSelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            // Skips the toolbar update while no data source is bound, for example during the reset
            // in refreshGridData.
            if (dgSchranka.ItemsSource == null) return;
            
            // Kontrolujeme jen pokud se jedna o manualni zmenu dat nikoli o nahrani dat do grindu
            updateToolBarButtons();
        }

        private void dgSchranka_OnMouseRightButtonDown(object sender, MouseButtonEventArgs e)
        {
            // Marks the press as handled so the grid does not act on it; the context menu is
            // opened on release instead.
            e.Handled = true;
        }

        private void dgSchranka_OnMouseRightButtonUp(object sender, MouseButtonEventArgs e)
        {
            // Radek pod mysi
            var doc = getDocumentUnderMouse();

            var menu = new ContextMenu();

            var item1 = new MenuItem
            {
                Header = AspeClient.modulDMS.Resources.DokumentyStrings.strMenu_RemoveFromClipboard,
                IsEnabled = doc != null,
            };

            item1.Click += delegate { removeSelectedDocument(); };

            menu.Items.Add(item1);

            showMenu(menu);
        }

        #endregion

        #region Functions

        /// <summary>
        /// Clears the columns first so that repeated calls do not add duplicates. The columns come
        /// from templates in the resources and appear in the order they are added.
        /// </summary>
        private void initGridChranka()
        {
            dgSchranka.Columns.Clear();
            dgSchranka.Columns.Add(Resources["ColumnNameTemplate"] as DataGridTemplateColumn);
            dgSchranka.Columns.Add(Resources["ColumnVersionTemplate"] as DataGridTemplateColumn);
            dgSchranka.Columns.Add(Resources["ColumnTypeTemplate"] as DataGridTemplateColumn);
            dgSchranka.Columns.Add(Resources["ColumnCreatedTemplate"] as DataGridTemplateColumn);
            dgSchranka.Columns.Add(Resources["ColumnCreatedByTemplate"] as DataGridTemplateColumn);
            dgSchranka.Columns.Add(Resources["ColumnVersionCreatedTemplate"] as DataGridTemplateColumn);
            dgSchranka.Columns.Add(Resources["ColumnVersionCreatedByTemplate"] as DataGridTemplateColumn);
            dgSchranka.Columns.Add(Resources["ColumnFileSizeTemplate"] as DataGridTemplateColumn);
        }

        private void updateToolBarButtons()
        {
            // Example with 3 rows and index 0: First and Back are disabled, and Next and Last are
            // enabled because 0 < 2.
            var doc = dgSchranka.SelectedItem as DocumentRowDto;

            ParentWindow.SetItemEnabled(ToolBarButtonKeys.Delete, doc != null);
            ParentWindow.SetItemEnabled(ToolBarButtonKeys.MoveFirst, dgSchranka.SelectedIndex > 0);
            ParentWindow.SetItemEnabled(ToolBarButtonKeys.MoveBack, dgSchranka.SelectedIndex > 0);
            ParentWindow.SetItemEnabled(ToolBarButtonKeys.MoveNext, dgSchranka.SelectedIndex <dgSchranka.ItemsSource.OfType<DocumentRowDto>().Count() - 1);
            ParentWindow.SetItemEnabled(ToolBarButtonKeys.MoveLast, dgSchranka.SelectedIndex <dgSchranka.ItemsSource.OfType<DocumentRowDto>().Count() - 1);
        }

        private void removeSelectedDocument()
        {
            var doc = dgSchranka.SelectedItem as DocumentRowDto;
            // Without a selected document there is nothing to remove.
            if (doc == null) return;

            Selections.RemoveDocumentFromClipboard(doc);
            // The reload resets the selection to the first row, and updateToolBarButtons then
            // refreshes the button states for it.
            refreshGridData();
            updateToolBarButtons();
        }

        private void refreshGridData()
        {
            // Setting the source to null first forces the grid to rebind even if the clipboard
            // returns the same collection instance.
            dgSchranka.ItemsSource = null;
            dgSchranka.ItemsSource = Selections.GetDocumentsInClipboard();
            // Always selects the first row after loading.
            dgSchranka.SelectedIndex = 0;
        }

        #endregion

        #region Help functions

        private DocumentRowDto getDocumentUnderMouse()
        {
            // DirectlyOver gives the innermost element under the pointer. A row is recognized only
            // when that element is a Border or a TextBlock whose DataContext is a DocumentRowDto.
            // Anything else returns null.
            var elementUnderMouse = System.Windows.Input.Mouse.DirectlyOver;

            if (elementUnderMouse is Border && (elementUnderMouse as Border).DataContext is DocumentRowDto)
                return (elementUnderMouse as Border).DataContext as DocumentRowDto;

            if (elementUnderMouse is TextBlock && (elementUnderMouse as TextBlock).DataContext is DocumentRowDto)
                return (elementUnderMouse as TextBlock).DataContext as DocumentRowDto;
           
            return null;
        }

        private static void showMenu(ContextMenu menu)
        {
            // Musim to takhle udelat protoze v DataGrid se kliknuti LMB prebere a stop page zavre context menu
            menu.IsOpen = true;
            // The offsets are applied after the menu opens and are taken from
            // Mouse.GetPosition(null) for each axis separately.
            menu.VerticalOffset = System.Windows.Input.Mouse.GetPosition(null).Y;
            menu.HorizontalOffset = System.Windows.Input.Mouse.GetPosition(null).X;
        }
        #endregion

        
    }
}
