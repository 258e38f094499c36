/*
 * A WPF user control that edits a directory's list of access rights, shown inside an AspeWindow it
 * builds for itself. The constructor creates the host window first and only then fills the rights
 * grid, because filling the grid can already update the window's toolbar. When the window loads,
 * unused toolbar items are hidden and every toolbar item's Click and Opened events are routed to
 * one dispatcher: it moves the grid selection, adds rights or deletes rights. Adding goes through
 * Directory.AddRights, either straight from the split button's menu or from a separate user-picker
 * window. After each add, the grid is rebound and selects the new row by its code.
 */
using System;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using Aldemex.Dms.BusinessLayer;
using Aldemex.Dms.BusinessLayer.BusinessObjects;
using Aldemex.Dms.Shared.DataTransferObjects;
using WpfAspeControls;
using System.Windows.Forms.Integration;

namespace AspeClient.modulDMS.Akce
{
    /// <summary>
    /// Interaction logic for VlastnostiAdresare.xaml
    /// </summary>
    public partial class VlastnostiAdresare : UserControl
    {
        #region Fields
        /// <summary>
        /// Set only by the OK and Cancel handlers; closing the window any other way leaves it at
        /// its earlier value, false by default.
        /// </summary>
        private bool myDialogResult;
        #endregion
        #region Properties
        public DirectoryBo Directory { get; private set; }

        public AspeWindow ParentWindow { get; set; }

        /// <summary>
        /// Read this after showWindow returns, since ShowDialog blocks until the host window
        /// closes.
        /// </summary>
        public bool getDialogResult { get { return this.myDialogResult; } }
        #endregion

        #region Constructors
        public VlastnostiAdresare(DirectoryBo directory)
        {
            if (directory == null)
                throw new ArgumentNullException("directory");
            InitializeComponent();
            Directory = directory;

            // initWindow must run before initGridPrava: setting the first selection can raise
            // SelectionChanged, whose handler uses ParentWindow.
            initWindow();
            initGridPrava();
        }

        public void showWindow()
        {
            // Enables keyboard input for this WPF window when it is opened from Windows Forms
            // code, then shows it modally.
            System.Windows.Forms.Integration.ElementHost.EnableModelessKeyboardInterop(this.ParentWindow);
            this.ParentWindow.ShowDialog();
        }

        private void initWindow()
        {
            // A new host window is created for each control, and this control becomes its content
            // through nastavDruhyRadek.
            ParentWindow = new AspeWindow();
            ParentWindow.Title = AspeClient.modulDMS.Resources.DokumentyStrings.strVlastnostiAdresare_Title;
            ParentWindow.nastavDruhyRadek(this);
            // Toolbar setup is deferred to Loaded, when MainToolBar items exist to hide and to
            // subscribe to.
            ParentWindow.Loaded += new RoutedEventHandler(Window_Loaded);
            ParentWindow.Width = 550;
            ParentWindow.Height = 500;
        }

        private void Window_Loaded(object sender, RoutedEventArgs routedEventArgs)
        {
            // hide unwanted buttons
            ParentWindow.SetItemVisibility(ToolBarButtonKeys.Info, System.Windows.Visibility.Collapsed);
            ParentWindow.SetItemVisibility(ToolBarButtonKeys.Zoom, System.Windows.Visibility.Collapsed);
            ParentWindow.SetItemVisibility(ToolBarButtonKeys.Division, System.Windows.Visibility.Collapsed);
            ParentWindow.SetItemVisibility(ToolBarButtonKeys.Favorites, System.Windows.Visibility.Collapsed);
            ParentWindow.SetItemVisibility(ToolBarButtonKeys.FavoritesAdd, System.Windows.Visibility.Collapsed);
            ParentWindow.SetItemVisibility(ToolBarButtonKeys.Count, System.Windows.Visibility.Collapsed);
            // disable checkin
            ParentWindow.SetItemEnabled(ToolBarButtonKeys.Checkin, false);
            // hide all unwanted Popup buttons
            ParentWindow.SetPopUpVisibility(ToolBarButtonKeys.First, System.Windows.Visibility.Collapsed);
            ParentWindow.SetPopUpVisibility(ToolBarButtonKeys.Previous, System.Windows.Visibility.Collapsed);
            ParentWindow.SetPopUpVisibility(ToolBarButtonKeys.Next, System.Windows.Visibility.Collapsed);
            ParentWindow.SetPopUpVisibility(ToolBarButtonKeys.Last, System.Windows.Visibility.Collapsed);
            ParentWindow.SetPopUpVisibility(ToolBarButtonKeys.Checkin, System.Windows.Visibility.Collapsed);
            ParentWindow.SetPopUpVisibility(ToolBarButtonKeys.Delete, System.Windows.Visibility.Collapsed);
            ParentWindow.SetPopUpVisibility(ToolBarButtonKeys.Count, System.Windows.Visibility.Collapsed);

            // subscribe buttons of toolbar to our events
            foreach (object ob in ParentWindow.MainToolBar.Items)
            {
                if (ob is ToolBarSplitButton)
                    // toolbar button with popup menu is strange, left click on it also opens the menu, workaround is to have two events
                    { (ob as ToolBarSplitButton).Click += new RoutedEventHandler(mainToolBar_OnToolBarButtonClick); 
                    (ob as ToolBarSplitButton).Opened += new RoutedEventHandler(mainToolBar_OnToolBarSplitElementClick); }
                else
                    { (ob as ToolBarDropDownButtonn).Click += new RoutedEventHandler(mainToolBar_OnToolBarButtonClick);
                    (ob as ToolBarDropDownButtonn).Opened += new RoutedEventHandler(mainToolBar_OnToolBarSplitElementClick); }
            }

            // Sets the initial enabled states from the selection made in the constructor.
            this.updateToolBarButtons();
        }

        #endregion
        #region Event Handlers
        private void btnCancel_Click(object sender, RoutedEventArgs e)
        {
            myDialogResult = false;
            ParentWindow.Close();
        }

        private void btnOk_Click(object sender, RoutedEventArgs e)
        {
            myDialogResult = true;
            ParentWindow.Close();
        }

        /// <summary>
        /// Metoda zachycuje klik na položku v hlavním toolbaru
        /// </summary>
        /// <param name="sender">Objekt, který operaci spustil</param>
        /// <param name="key">Klíč tlačítka</param>
        private void mainToolBar_OnToolBarButtonClick(object sender, RoutedEventArgs key)
        {
            IToolBarButton sourceButton = key.Source as IToolBarButton;
            if (sourceButton == null)
                return;
            // Navigation only moves within the range 0 to count minus 1. For example, with 3 rows
            // and SelectedIndex 2, Next does nothing because 2 < 2 is false; with no selection
            // (index -1), Next selects row 0.
            switch (sourceButton.ButtonKey)
            {
                case ToolBarButtonKeys.First: // first
                    if (this.dgPrava.SelectedIndex > 0)
                        this.dgPrava.SelectedIndex = 0;
                    break;
                case ToolBarButtonKeys.Previous: // previous
                    if (this.dgPrava.SelectedIndex > 0)
                        this.dgPrava.SelectedIndex--;
                    break;
                case ToolBarButtonKeys.Next: // next
                    if (this.dgPrava.SelectedIndex < this.dgPrava.ItemsSource.OfType<DirectoryRightsBo>().Count() - 1)
                        this.dgPrava.SelectedIndex++;
                    break;
                case ToolBarButtonKeys.Last: // last
                    if (this.dgPrava.SelectedIndex < this.dgPrava.ItemsSource.OfType<DirectoryRightsBo>().Count() - 1)
                        this.dgPrava.SelectedIndex = this.dgPrava.ItemsSource.OfType<DirectoryRightsBo>().Count() - 1;
                    break;
                case ToolBarButtonKeys.Add: // add
                    // The toolbar Add opens the user picker with the 'all users' option
                    // preselected, if that option is still available.
                    this.selectUser(true);
                    break;
                case ToolBarButtonKeys.Delete: // delete
                    this.deleteSelectedRights();
                    break;
                default:
                    break;
            }
        }

        /// <summary>
        /// Runs whenever a split button's drop-down opens and rebuilds its menu each time, so the
        /// enabled state of 'for all users' reflects the current rights list.
        /// </summary>
        private void mainToolBar_OnToolBarSplitElementClick(object sender, RoutedEventArgs key)
        {
            IToolBarButton sourceButton = key.Source as IToolBarButton;
            if (sourceButton == null)
                return;
            switch (sourceButton.ButtonKey)
            {
                case ToolBarButtonKeys.Add: // add
                    ToolBarSplitButton splitButton = key.Source as ToolBarSplitButton;
                    if (splitButton == null)
                        return;
                    StackPanel popUpMenuPanel = new StackPanel();
                    MenuItem miAddForAllUsers = new MenuItem()
                    {
                        Header = AspeClient.modulDMS.Resources.DokumentyStrings.strMenu_ForAllUsers,
                        IsEnabled = !this.Directory.RightsList.Any(r => r.User == null),
                        Template = (ControlTemplate)Resources["MenuItemControlTemplateBase"]
                    };
                    miAddForAllUsers.Click += (ss, ee) =>
                    {
                        // Adds the all-users row directly, without the picker window, then
                        // reselects it by the code AddRights returned.
                        int newCode = Directory.AddRights((UserDto)null);
                        this.refreshRightsGridData(newCode);
                    };
                    popUpMenuPanel.Children.Add(miAddForAllUsers);
                    MenuItem miAddForSelectedUser = new MenuItem()
                    {
                        Header = AspeClient.modulDMS.Resources.DokumentyStrings.strMenu_ForSelectedUser,
                        Template = (ControlTemplate)Resources["MenuItemControlTemplateBase"]
                    };
                    miAddForSelectedUser.Click += (ss, ee) =>
                    {
                        // Opens the picker with the selected-user option preselected.
                        this.selectUser(false);
                    };
                    popUpMenuPanel.Children.Add(miAddForSelectedUser);
                    splitButton.DropDownContent = popUpMenuPanel;
                    break;
                default:
                    break;
            }
        }

        private void dgPrava_OnSelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            this.updateToolBarButtons();
        }
        #endregion

        private void initGridPrava()
        {
            this.dgPrava.Columns.Add(this.Resources["RightsUserNameTemplate"] as DataGridTemplateColumn);
            this.dgPrava.Columns.Add(this.Resources["RightsCanReadTemplate"] as DataGridTemplateColumn);
            this.dgPrava.Columns.Add(this.Resources["RightsCanWriteTemplate"] as DataGridTemplateColumn);
            this.dgPrava.Columns.Add(this.Resources["RightsCanDeleteTemplate"] as DataGridTemplateColumn);
            this.dgPrava.Columns.Add(this.Resources["RightsIsAdminTemplate"] as DataGridTemplateColumn);

            this.refreshRightsGridData(null);
         }

        /// <summary>
        /// Refreshes dgPrava items selection, tries to select item by code
        /// </summary>
        private void refreshRightsGridData(int? selectedRightsCode)
        {
            // The handler is detached during rebinding so clearing and resetting ItemsSource does
            // not call updateToolBarButtons on a half-reset grid. The finally block reattaches it
            // even if binding throws.
            this.dgPrava.SelectionChanged -= this.dgPrava_OnSelectionChanged;
            try
            {
                // Setting the source to null first forces the grid to rebuild even when RightsList
                // is the same list instance as before.
                this.dgPrava.ItemsSource = null;
                this.dgPrava.ItemsSource = this.Directory.RightsList;
            } finally {
                this.dgPrava.SelectionChanged += this.dgPrava_OnSelectionChanged;
            }
            if (selectedRightsCode != null)
            {
                // SingleOrDefault throws if two rows share the code, so rights codes are expected
                // to be unique in the list.
                DirectoryRightsBo row = this.Directory.RightsList.SingleOrDefault(r => r.Code == selectedRightsCode.Value);
                if (row != null)
                {
                    dgPrava.SelectedItem = row;  
                    return;
                }
            }
            // Falls back to the first row when no code was given or the code is not found. This
            // also covers the initial load and the state after a delete.
            this.dgPrava.SelectedIndex = 0;
        }
        /// <summary>
        /// Updates the toolbar buttons visibility, status based on content and context
        /// </summary>
        private void updateToolBarButtons()
        {
            DirectoryRightsBo selItem = this.dgPrava.SelectedItem as DirectoryRightsBo;
            if (selItem == null)
            {
                // With no selection there is nothing to delete.
                this.ParentWindow.SetItemEnabled(ToolBarButtonKeys.Delete, false);
                this.ParentWindow.SetItemEnabled(ToolBarButtonKeys.Checkin, false);
            } else
                this.ParentWindow.SetItemEnabled(ToolBarButtonKeys.Delete, Directory.Code != 0 || selItem.User != null);
            this.ParentWindow.SetItemEnabled(ToolBarButtonKeys.First, dgPrava.SelectedIndex > 0);
            this.ParentWindow.SetItemEnabled(ToolBarButtonKeys.Previous, dgPrava.SelectedIndex > 0);
            // Uses the same bounds as the Next and Last navigation, so a button is disabled
            // exactly when pressing it would not move the selection.
            this.ParentWindow.SetItemEnabled(ToolBarButtonKeys.Next, dgPrava.SelectedIndex < dgPrava.ItemsSource.OfType<DirectoryRightsBo>().Count() - 1);
            this.ParentWindow.SetItemEnabled(ToolBarButtonKeys.Last, dgPrava.SelectedIndex < dgPrava.ItemsSource.OfType<DirectoryRightsBo>().Count() - 1);
        }

        private void deleteSelectedRights()
        {
            DirectoryRightsBo selitem = this.dgPrava.SelectedItem as DirectoryRightsBo;
            // Silently ignores the request when the Delete button would have been disabled.
            if (selitem == null || (Directory.Code == 0 && selitem.User == null)) return;
            this.Directory.RemoveRights(selitem);
            // After removal, the selection falls back to the first row and the toolbar is
            // recomputed.
            this.refreshRightsGridData(null);
            this.updateToolBarButtons();
        }

        private void selectUser(bool presetForAllUsers)
        {
            // A null result aborts the add without any message.
            UserDtoList users = CommunicationsContainer.UsersGet();
            if (users == null)
                return;
            // u uzivatelu, kteri tam uz jsou, nelze pridat
            users.Items.RemoveAll(u => this.Directory.RightsList.Any(r => r.User != null && r.User.Code == u.Code));
            this.showUserSelection(users, presetForAllUsers);
        }

        private void showUserSelection(UserDtoList users, bool presetForAllUsers)
        {
            bool forAllUserAlreadyExists = this.Directory.RightsList.Any(r => r.User == null);
            // Nothing can be added when the all-users row exists and every user already has a row,
            // so only a message is shown.
            if (forAllUserAlreadyExists && users.Items.Count == 0)
            {
                MessageBox.Show(AspeClient.modulDMS.Resources.DokumentyStrings.strRights_AlreadyExistsForAllUsers, 
                    AspeClient.modulDMS.Resources.DokumentyStrings.strRights_Settings, MessageBoxButton.OK);
                return;
            }

            // This picker window is shown modelessly, and the grid is updated from inside the OK
            // handler, not after Show returns.
            Window sel = new Window() { Title = AspeClient.modulDMS.Resources.DokumentyStrings.strRights_Add,
                Width = 360, Height = 190, WindowStartupLocation = WindowStartupLocation.CenterScreen
            };
            Grid grid = new Grid() { VerticalAlignment = VerticalAlignment.Stretch, HorizontalAlignment = HorizontalAlignment.Stretch,
                    Margin = new Thickness(0)
            };
            grid.RowDefinitions.Add(new RowDefinition() { Height = GridLength.Auto }); // for all users
            grid.RowDefinitions.Add(new RowDefinition() { Height = GridLength.Auto }); // for selected user
            grid.RowDefinitions.Add(new RowDefinition()); // combobox, takes all the remaining space    
            grid.RowDefinitions.Add(new RowDefinition() { Height = GridLength.Auto }); // buttons

            RadioButton rbAllUsers = new RadioButton()
            {
                HorizontalAlignment = HorizontalAlignment.Left,
                IsEnabled = !forAllUserAlreadyExists,
                IsChecked = !forAllUserAlreadyExists & presetForAllUsers,
                Margin = new Thickness(16, 16, 4, 8),
                Content = AspeClient.modulDMS.Resources.DokumentyStrings.strRights_ForAllUsers
            };
            grid.Children.Add(rbAllUsers);
            rbAllUsers.SetValue(Grid.RowProperty, 0);

            RadioButton rbSelectedUser = new RadioButton()
            {
                HorizontalAlignment = HorizontalAlignment.Left,
                IsChecked = forAllUserAlreadyExists || !presetForAllUsers,
                Margin = new Thickness(16, 0, 4, 8),
                Content = AspeClient.modulDMS.Resources.DokumentyStrings.strRights_ForSelectedUser
            };
            grid.Children.Add(rbSelectedUser);
            rbSelectedUser.SetValue(Grid.RowProperty, 1);

            // The combobox is enabled exactly when the selected-user option starts checked,
            // matching the two expressions above.
            ComboBox cbxUsers = new ComboBox() { HorizontalAlignment = HorizontalAlignment.Left,
                IsEnabled = forAllUserAlreadyExists || !presetForAllUsers,
                ItemsSource = users.Items, DisplayMemberPath = "Name",
                Width=240, Height=20,
                Margin = new Thickness(38, 0, 4, 8)
            };
            grid.Children.Add(cbxUsers);
            cbxUsers.SetValue(Grid.RowProperty, 2);

            // With no remaining users, only the all-users option is left. This is always available
            // here, because the early return above excludes the case where it already exists.
            if (users.Items.Count == 0)
            {
                rbAllUsers.IsEnabled = true;
                rbAllUsers.IsChecked = true;
                rbSelectedUser.IsEnabled = false;
                cbxUsers.IsEnabled = false;
            }
            else
                cbxUsers.SelectedIndex = 0;

            // Both radio buttons share the same parent grid, so they form one group. Each Checked
            // handler syncs the combobox to whether the selected-user option is now checked.
            rbAllUsers.Checked += (object sender, RoutedEventArgs args) =>
            {
                cbxUsers.IsEnabled = rbSelectedUser.IsChecked.HasValue && rbSelectedUser.IsChecked.Value;
            };
            rbSelectedUser.Checked += (object sender, RoutedEventArgs args) =>
            {
                cbxUsers.IsEnabled = rbSelectedUser.IsChecked.HasValue && rbSelectedUser.IsChecked.Value;
            };

            Button btnCancel = new Button()
            {
                Content = "Storno",
                Margin = new Thickness(0, 4, 20, 24),
                HorizontalAlignment = HorizontalAlignment.Right,
                Height = 24,
                Width = 75
            };
            btnCancel.Click += (object s, RoutedEventArgs e) => { sel.Close(); };
            // Both buttons sit in row 3 and are placed side by side by their right margins: 20 for
            // Storno and 100 for OK.
            grid.Children.Add(btnCancel);
            btnCancel.SetValue(Grid.RowProperty, 3);

            Button btnOk = new Button()
            {
                Content = "OK",
                Margin = new Thickness(0, 4, 100, 24),
                HorizontalAlignment = HorizontalAlignment.Right,
                Height = 24,
                Width = 75
            };
            btnOk.Click += (object s, RoutedEventArgs e) =>
            {
                // A null user passed to AddRights creates the all-users row.
                UserDto selUser = rbSelectedUser.IsChecked.HasValue && rbSelectedUser.IsChecked.Value
                    ? cbxUsers.SelectedItem as UserDto
                    : null;

                int newCode = Directory.AddRights(selUser);
                // Reselects the newly added row by its returned code before closing the picker.
                this.refreshRightsGridData(newCode);
                sel.Close();
            };
            grid.Children.Add(btnOk);
            btnOk.SetValue(Grid.RowProperty, 3);

            sel.Content = grid;
            sel.Show();
        }
    }
}
