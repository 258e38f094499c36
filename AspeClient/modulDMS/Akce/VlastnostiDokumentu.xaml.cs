/*
 * Edits the access-rights list of a DocumentBo inside a dialog. The constructor takes the
 * document, builds an AspeWindow that hosts this control, and fills the rights grid; showWindow
 * then shows that window modally. Once the window loads, the toolbar is trimmed and wired.
 * Navigation keys move the selection in dgPrava, Delete removes the selected rights, and AddUser
 * either adds rights for all users or opens a small user-picker window. Every change to RightsList
 * goes through refreshGridData, which rebinds and reselects a row, and each selection change
 * recomputes which toolbar buttons are enabled.
 */
using System;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using Aldemex.Dms.BusinessLayer.BusinessObjects;
using Aldemex.Dms.BusinessLayer.Classes;
using Aldemex.Dms.Shared.DataTransferObjects;
using WpfAspeControls;


namespace AspeClient.modulDMS.Akce
{
	/// <summary>
	/// Šablona vlastností dokumentu
	/// </summary>
	[System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Reliability", "CA2000:DisposeObjectsBeforeLosingScope", Justification = "Objekty se předávají WPF prostředí")]
	public partial class VlastnostiDokumentu
	{
		#region Class Private Members

		/// <summary>
		/// Only btnOk_Click and btnCancel_Click set this, so it stays false when the window is
		/// closed any other way.
		/// </summary>
		private bool myDialogResult;

		#endregion Class Private Members


		#region Class Public Members

		/// <summary>
		/// Naplněný objekt
		/// </summary>
		public DocumentBo Document { get; private set; }

		/// <summary>
		/// Nadřazené okno
		/// </summary>
		public AspeWindow ParentWindow { get; set; }

		/// <summary>
		/// Výsledek zobrazení
		/// </summary>
		public bool getDialogResult
		{
			// Meaningful after showWindow returns; it is true only when OK closed the window.
			get { return myDialogResult; }
		}

		#endregion Class Public Members


		#region Class Constructor

		/// <summary>
		/// Konstruktor s naplněným dokumentem
		/// </summary>
		/// <param name="document">Dokument</param>
		public VlastnostiDokumentu(DocumentBo document)
		{
			// Checked before InitializeComponent, so no UI is built for a null document.
			if (document == null)
				throw new ArgumentNullException("document");
			InitializeComponent();
			// Must be assigned before initGridPrava, because refreshGridData binds the grid to
			// Document.RightsList.
			Document = document;
			// Creates ParentWindow before the grid is filled: selecting the first row can raise
			// SelectionChanged, whose handler calls ParentWindow.SetItemEnabled.
			initWindow();
			// iniclializace seznamu práv
			initGridPrava();
		}
		
		#endregion Class Constructor


		#region Class Public Methods

		/// <summary>
		/// Zobrazí modální okno s vlastnostmi dokumentu
		/// </summary>
		public void showWindow()
		{
			// Lets the WPF window receive keyboard input when it is shown from a Windows Forms
			// message loop.
			System.Windows.Forms.Integration.ElementHost.EnableModelessKeyboardInterop(ParentWindow);
			// Blocks until OK, Cancel or another close ends the dialog; only then is
			// getDialogResult final.
			ParentWindow.ShowDialog();
		}

		#endregion Class Public Methods


		#region Class Private Methods

		/// <summary>
		/// Vytvoří instanci okna
		/// </summary>
		private void initWindow()
		{
			ParentWindow = new AspeWindow { Title = modulDMS.Resources.DokumentyStrings.strVlastnostiDokumentu_Title };
			// The control is placed inside the AspeWindow, so ParentWindow owns the toolbar and
			// the dialog lifetime.
			ParentWindow.nastavDruhyRadek(this);
			// Toolbar setup and handler wiring are deferred to the window's Loaded event rather
			// than done in the constructor.
			ParentWindow.Loaded += Window_Loaded;
			ParentWindow.Width = 500;
			ParentWindow.Height = 400;
		}

		/// <summary>
		/// Příprava toolbarů a eventů
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="routedEventArgs"></param>
		private void Window_Loaded(object sender, RoutedEventArgs routedEventArgs)
		{
			ParentWindow.SetItemVisibility(ToolBarButtonKeys.ShowFolders, Visibility.Collapsed);
			ParentWindow.SetItemVisibility(ToolBarButtonKeys.ShowPreviewFolders, Visibility.Collapsed);
			ParentWindow.SetItemVisibility(ToolBarButtonKeys.AddVersion, Visibility.Collapsed);
			ParentWindow.SetItemVisibility(ToolBarButtonKeys.ShowPreviewContent, Visibility.Collapsed);
			ParentWindow.SetItemVisibility(ToolBarButtonKeys.Separator, Visibility.Collapsed);
			ParentWindow.SetItemVisibility(ToolBarButtonKeys.Save, Visibility.Collapsed);
			// Rights is disabled here, and updateToolBarButtons only ever disables it again and
			// never re-enables it.
			ParentWindow.SetItemEnabled(ToolBarButtonKeys.Rights, false);

			ParentWindow.SetPopUpVisibility(ToolBarButtonKeys.Back, Visibility.Collapsed);
			ParentWindow.SetPopUpVisibility(ToolBarButtonKeys.Previous, Visibility.Collapsed);
			ParentWindow.SetPopUpVisibility(ToolBarButtonKeys.Forward, Visibility.Collapsed);
			ParentWindow.SetPopUpVisibility(ToolBarButtonKeys.Next, Visibility.Collapsed);
			ParentWindow.SetPopUpVisibility(ToolBarButtonKeys.Rights, Visibility.Collapsed);
			ParentWindow.SetPopUpVisibility(ToolBarButtonKeys.Delete, Visibility.Collapsed);
			ParentWindow.SetPopUpVisibility(ToolBarButtonKeys.Save, Visibility.Collapsed);

			// Items that are not ToolBarSplitButton are handled as ToolBarDropDownButtonn. Both
			// kinds send Click and Opened to the same two handlers, which switch on the button
			// key.
			foreach (UIElement toolBarItem in ParentWindow.MainToolBar.Items)
			{
				if (toolBarItem is ToolBarSplitButton)
				{
					((toolBarItem as ToolBarSplitButton)).Click += mainToolBar_OnToolBarButtonClick;
					((toolBarItem as ToolBarSplitButton)).Opened += mainToolBar_OnToolBarSplitElementClick;
				}
				else
				{
					((toolBarItem as ToolBarDropDownButtonn)).Click += mainToolBar_OnToolBarButtonClick;
					((toolBarItem as ToolBarDropDownButtonn)).Opened += mainToolBar_OnToolBarSplitElementClick;
				}
			}

			// Sets the initial enabled state from the row that refreshGridData selected during
			// construction.
			updateToolBarButtons();
		}

		private void btnCancel_Click(object sender, RoutedEventArgs e)
		{
			myDialogResult = false;
			// Closing ParentWindow ends the ShowDialog call in showWindow.
			ParentWindow.Close();
		}

		private void btnOk_Click(object sender, RoutedEventArgs e)
		{
			myDialogResult = true;
			ParentWindow.Close();
		}

		/// <summary>
		/// Inicializace datagridu
		/// </summary>
		private void initGridPrava()
		{
			// The column templates come from this control's resources, in the order they will
			// appear.
			dgPrava.Columns.Add(Resources["RightsUserNameTemplate"] as DataGridTemplateColumn);
			dgPrava.Columns.Add(Resources["RightsCanReadTemplate"] as DataGridTemplateColumn);
			dgPrava.Columns.Add(Resources["RightsCanWriteTemplate"] as DataGridTemplateColumn);
			dgPrava.Columns.Add(Resources["RightsCanDeleteTemplate"] as DataGridTemplateColumn);
			dgPrava.Columns.Add(Resources["RightsCanLockTemplate"] as DataGridTemplateColumn);
			dgPrava.Columns.Add(Resources["RightsIsAdminTemplate"] as DataGridTemplateColumn);
			// A null code makes refreshGridData select the first row.
			refreshGridData(null);
		}

		/// <summary>
		/// Událost kliknutí na položku menu defaultního Main toolbaru
		/// </summary>
		/// <param name="sender">Objekt nejvyšší úrovně</param>
		/// <param name="key">Odezva</param>
		private void mainToolBar_OnToolBarButtonClick(object sender, RoutedEventArgs key)
		{
			// The key is read from the event source, and events whose source is not an
			// IToolBarButton are ignored.
			IToolBarButton toolBarButton = key.Source as IToolBarButton;
			if (toolBarButton == null)
				return;
			var value = toolBarButton.ButtonKey;
			switch(value)
			{
				// With four rights and index 1 selected: Back gives 0, Previous gives 0, Forward
				// gives 2, and Next gives 3. The count includes only DocumentRightsBo items.
				case ToolBarButtonKeys.Back:
					if (dgPrava.SelectedIndex > 0)
						dgPrava.SelectedIndex = 0;
					break;
				case ToolBarButtonKeys.Previous:
					if (dgPrava.SelectedIndex > 0)
						dgPrava.SelectedIndex = dgPrava.SelectedIndex - 1;
					break;
				case ToolBarButtonKeys.Forward:
					if (dgPrava.SelectedIndex < dgPrava.ItemsSource.OfType<DocumentRightsBo>().Count() - 1)
						dgPrava.SelectedIndex = dgPrava.SelectedIndex + 1;
					break;
				case ToolBarButtonKeys.Next:
					if (dgPrava.SelectedIndex < dgPrava.ItemsSource.OfType<DocumentRightsBo>().Count() - 1)
						dgPrava.SelectedIndex = dgPrava.ItemsSource.OfType<DocumentRightsBo>().Count() - 1;
					break;
				case ToolBarButtonKeys.AddUser:
					// A plain click opens the picker preset to a single user; the all-users option
					// comes from the drop-down built in mainToolBar_OnToolBarSplitElementClick.
					selectUser(true);
					break;
				case ToolBarButtonKeys.Delete:
					// Does nothing when no rights row is selected.
					deleteSelectedRights();
					break;
			}
		}

		/// <summary>
		/// Událost rozbalení nabídky toolbaru
		/// </summary>
		/// <param name="sender">Objekt nejvyšší úrovně</param>
		/// <param name="key">Odezva</param>
		private void mainToolBar_OnToolBarSplitElementClick(object sender, RoutedEventArgs key)
		{
			IToolBarButton toolBarButton = key.Source as IToolBarButton;
			if (toolBarButton == null)
				return;
			
			var value = toolBarButton.ButtonKey;
			switch(value)
			{
				// The drop-down content is rebuilt on every opening, so the all-users entry
				// reflects the current RightsList.
				case ToolBarButtonKeys.AddUser:
					{
						ToolBarSplitButton button = key.Source as ToolBarSplitButton;
						if (button == null) return;

						StackPanel sp = new StackPanel();

						// pro všechny uživatele
						MenuItem listItem = new MenuItem
						                    	{
						                    		Header = modulDMS.Resources.DokumentyStrings.strMenu_ForAllUsers,
						                    		IsEnabled = Document.RightsList.All(r => r.User != null),
						                    		Template = (ControlTemplate) Resources["MenuItemControlTemplateBase"]
						                    	};

						listItem.Click += delegate
						                  	{
						                  		// A null user adds all-users rights, and the
						                  		// returned code lets refreshGridData select the new
						                  		// row.
						                  		var selectedRightsCode = Document.AddRights(null);
						                  		refreshGridData(selectedRightsCode);
						                  	};
						sp.Children.Add(listItem);

						// výběr v seznamu
						listItem = new MenuItem { Header = modulDMS.Resources.DokumentyStrings.strMenu_ForSelectedUser, Template = (ControlTemplate) Resources["MenuItemControlTemplateBase"] };

						listItem.Click += delegate
						                  	{
						                  		selectUser(false);
						                  	};
						sp.Children.Add(listItem);

						// Replaces whatever content the previous opening built.
						button.DropDownContent = sp;
						break;
					}
			}
		}

		/// <summary>
		/// Update toolbarů
		/// </summary>
		private void updateToolBarButtons()
		{
			// Delete is enabled exactly when a DocumentRightsBo row is selected.
			if (!(dgPrava.SelectedItem is DocumentRightsBo))
			{
				ParentWindow.SetItemEnabled(ToolBarButtonKeys.Delete, false);
				ParentWindow.SetItemEnabled(ToolBarButtonKeys.Rights, false);
			}
			else
				ParentWindow.SetItemEnabled(ToolBarButtonKeys.Delete, true);

			// With three rows and index 2, Back and Previous are on while Forward and Next are
			// off. With index -1 and rows present, the reverse holds.
			ParentWindow.SetItemEnabled(ToolBarButtonKeys.Back, dgPrava.SelectedIndex > 0);
			ParentWindow.SetItemEnabled(ToolBarButtonKeys.Previous, dgPrava.SelectedIndex > 0);
			ParentWindow.SetItemEnabled(ToolBarButtonKeys.Forward, dgPrava.SelectedIndex < dgPrava.ItemsSource.OfType<DocumentRightsBo>().Count()-1);
			ParentWindow.SetItemEnabled(ToolBarButtonKeys.Next, dgPrava.SelectedIndex < dgPrava.ItemsSource.OfType<DocumentRightsBo>().Count() - 1);
		}

		#region datagrid práv

		/// <summary>
		/// Odstraní práva
		/// </summary>
		private void deleteSelectedRights()
		{
			DocumentRightsBo rightsForDelete = dgPrava.SelectedItem as DocumentRightsBo;
			if (rightsForDelete == null) return;

			Document.RemoveRights(rightsForDelete);
			// The rebind selects the first row again, and the explicit update below keeps the
			// toolbar in step even if that selection raised no event.
			refreshGridData(null);
			updateToolBarButtons();
		}
		
		/// <summary>
		/// Update dat datagridu
		/// </summary>
		private void refreshGridData(int? selectedRightsCode)
		{
			// Detached while ItemsSource is swapped, so the transient empty state does not run
			// updateToolBarButtons. The finally block reattaches it even if binding throws.
			dgPrava.SelectionChanged -= dgPrava_OnSelectionChanged;
			try
			{
				// Clearing first forces a real rebind, because assigning the same RightsList
				// instance again would not refresh the rows.
				dgPrava.ItemsSource = null;
				dgPrava.ItemsSource = Document.RightsList;
			}
			finally
			{
				dgPrava.SelectionChanged += dgPrava_OnSelectionChanged;
			}

			// The selection is made after the handler is reattached, so the toolbar update runs
			// for it.
			if (selectedRightsCode == null)
				dgPrava.SelectedIndex = 0;
			else
			{
				// Codes must be unique; two rights with the same Code would make SingleOrDefault
				// throw.
				var selectedItem = ((DocumentBo)Document).RightsList.SingleOrDefault(r => r.Code == selectedRightsCode);
				if (selectedItem != null)
					dgPrava.SelectedItem = selectedItem;
				else
					dgPrava.SelectedIndex = 0;
			}
				
		}
		
		/// <summary>
		/// Událost změny výběru
		/// </summary>
		/// <param name="sender">Objekt nejvyšší úrovně</param>
		/// <param name="e">Argumenty</param>
		void dgPrava_OnSelectionChanged(object sender, SelectionChangedEventArgs e)
		{
			// updateToolBarButtons counts ItemsSource, so it is skipped while the grid is unbound.
			if (dgPrava.ItemsSource == null) return;
			updateToolBarButtons();
		}

		#endregion datagrid práv

		/// <summary>
		/// Spustí okno pro výběr uživatele a vybraného uživatele přidá na nově založená práva
		/// resp.: pokud je zatržena volba pro všechny uživatelé a v adresáři již existují práva pro všechny, tak se pro všechny uživatele ani nezobrazí
		/// </summary>
		private void selectUser(bool presetForAllUsers)
		{
			var userDtos = CommunicationsContainer.UsersGet();
			// A null result from UsersGet ends the action without any message.
			if (userDtos == null) return;

			// Removes users who already have their own rights, so they cannot be added twice;
			// all-users rows (null User) do not filter anyone.
			userDtos.Items.RemoveAll(u => Document.RightsList.Any(r => r.User != null && r.User.Code == u.Code));

			showUserSelection(userDtos, presetForAllUsers);
		}

		/// <summary>
		/// zobrazí okno pro výběr uživatele; do okna předá danému adresáři již přidělené uživatele, aby se uživatelé mzi sebou nepřekrývali
		/// </summary>
		/// <param name="users"></param>
		private void showUserSelection(UserDtoList users, bool presetForAllUsers)
		{
			bool existsRightForAllUsers = Document.RightsList.Any(r => r.User == null);
			// When all-users rights exist and every user already has rights, there is nothing to
			// add, so only a message is shown.
			if (existsRightForAllUsers && users.Items.Count == 0)
			{
				MessageBox.Show(modulDMS.Resources.DokumentyStrings.strRights_AlreadyExistsForAllUsers, modulDMS.Resources.DokumentyStrings.strRights_Settings, MessageBoxButton.OK);
				return;
			}

			Window childWindow = new Window
			                     	{
			                     		Title = modulDMS.Resources.DokumentyStrings.strRights_Add,
			                     		Width = 360,
			                     		Height = 190,
										WindowStartupLocation = WindowStartupLocation.CenterScreen,
			                     	};

			Grid mainGrid = new Grid
				                {
					                VerticalAlignment = VerticalAlignment.Stretch,
					                HorizontalAlignment = HorizontalAlignment.Stretch,
					                Margin = new Thickness(0)
				                };

			// Row 0 holds the all-users radio, row 1 the selected-user radio, row 2 the user combo
			// (star row taking leftover height), and row 3 both buttons.
			mainGrid.RowDefinitions.Add(new RowDefinition { Height = GridLength.Auto });
			mainGrid.RowDefinitions.Add(new RowDefinition { Height = GridLength.Auto });
			mainGrid.RowDefinitions.Add(new RowDefinition());
			mainGrid.RowDefinitions.Add(new RowDefinition { Height = GridLength.Auto });

			// If presetForAllUsers is true and no all-users rights exist, this is checked and the
			// combo starts disabled; otherwise the selected-user option is checked and the combo
			// is enabled.
			RadioButton rbForAllUsers = new RadioButton
			                            	{
			                            		HorizontalAlignment = HorizontalAlignment.Left,
			                            		Margin = new Thickness(16, 16, 4, 8),
			                            		Content = modulDMS.Resources.DokumentyStrings.strRights_ForAllUsers,
												IsEnabled = !existsRightForAllUsers,
												IsChecked = !existsRightForAllUsers && presetForAllUsers,
			                            	};
			mainGrid.Children.Add(rbForAllUsers);
			rbForAllUsers.SetValue(Grid.RowProperty, 0);

			RadioButton rbSelectedUser = new RadioButton
			                             	{
			                             		HorizontalAlignment = HorizontalAlignment.Left,
			                             		Margin = new Thickness(16, 0, 4, 8),
			                             		Content = modulDMS.Resources.DokumentyStrings.strRights_ForSelectedUser,
			                             		IsChecked = existsRightForAllUsers || !presetForAllUsers,

			                             	};
			mainGrid.Children.Add(rbSelectedUser);
			rbSelectedUser.SetValue(Grid.RowProperty, 1);

			ComboBox cbxUsers = new ComboBox
			                    	{
			                    		HorizontalAlignment = HorizontalAlignment.Left,
			                    		Margin = new Thickness(38, 0, 4, 8),
										IsEnabled = existsRightForAllUsers || !presetForAllUsers,
			                    		ItemsSource = users.Items,
			                    		DisplayMemberPath = "Name",
			                    		Width = 240,
			                    		Height = 20,
			                    	};
			mainGrid.Children.Add(cbxUsers);
			cbxUsers.SetValue(Grid.RowProperty, 2);

			// Reached with an empty list only when no all-users rights exist, because the earlier
			// check returned otherwise. Adding for all users is then the only choice.
			if (users.Items.Count == 0)
			{
				rbForAllUsers.IsEnabled = true;
				rbForAllUsers.IsChecked = true;
				rbSelectedUser.IsEnabled = false;
				cbxUsers.IsEnabled = false;
			}
			else
				cbxUsers.SelectedIndex = 0;

			// Both radios share the grid as parent, so WPF makes them mutually exclusive. Either
			// Checked event recomputes whether the combo is usable.
			rbForAllUsers.Checked += (sender, args) => cbxUsers.IsEnabled = rbSelectedUser.IsChecked != null && (bool) rbSelectedUser.IsChecked;
			rbSelectedUser.Checked += (sender, args) => cbxUsers.IsEnabled = rbSelectedUser.IsChecked != null && (bool) rbSelectedUser.IsChecked;

			Button btnCancel1 = new Button
			                    	{
			                    		Content = "Storno",
			                    		Margin = new Thickness(0, 4, 20, 24),
			                    		HorizontalAlignment = HorizontalAlignment.Right,
			                    		Height = 24,
			                    		Width = 75
			                    	};
			// Cancel closes the picker without adding any rights.
			btnCancel1.Click += delegate
			                    	{
			                    		childWindow.Close();
			                    	};
			mainGrid.Children.Add(btnCancel1);
			btnCancel1.SetValue(Grid.RowProperty, 3);

			// Both buttons sit right-aligned in row 3. Cancel spans 20 to 95 units from the right
			// edge and OK spans 100 to 175, so OK appears left of Cancel.
			Button btnOK1 = new Button
			                	{
			                		Content = "OK",
			                		Margin = new Thickness(0, 4, 100, 24),
			                		HorizontalAlignment = HorizontalAlignment.Right,
			                		Height = 24,
			                		Width = 75
			                	};
			btnOK1.Click += delegate
			                	{
			                		// When the selected-user option is unchecked, or the combo has
			                		// no selection, the user is null and AddRights creates
			                		// all-users rights.
			                		var selectedUser = rbSelectedUser.IsChecked != null && (bool) rbSelectedUser.IsChecked ? cbxUsers.SelectedItem as UserDto : null;
			                		var selectedRightsCode = Document.AddRights(selectedUser);
			                		refreshGridData(selectedRightsCode);
			                		childWindow.Close();
			                	};
			mainGrid.Children.Add(btnOK1);
			btnOK1.SetValue(Grid.RowProperty, 3);

			childWindow.Content = mainGrid;

			// Show is modeless and returns at once, so selectUser finishes before the choice is
			// made; rights are added only inside the OK handler.
			childWindow.Show();
		}
		#endregion Class Private Methods
	}
}
