using System;
using System.Diagnostics.CodeAnalysis;
using System.Windows;
using System.Windows.Controls;
using Aldemex.Dms.BusinessLayer.Classes;
using Aldemex.Dms.Shared.DataTransferObjects;

namespace AspeClient.modulDMS.Akce
{
	/// <summary>
	/// Okno pro výběr adresáře
	/// </summary>
	[SuppressMessage("Microsoft.Reliability", "CA2000:DisposeObjectsBeforeLosingScope", Justification = "Objekty se předávají WPF prostředí")]
	public partial class VyberAdresare
	{
		/// <summary>
		/// Pracovní uživatel
		/// </summary>
		private readonly UserDto workingUser;

		/// <summary>
		/// Strom adresářů
		/// </summary>
		private DirectoryTreeController dirTreeController;

		/// <summary>
		/// Správce operací nad adresáři
		/// </summary>
		private DirectoryHelper dirHelper;

		/// <summary>
		/// Kód nového adresář
		/// </summary>
		private int? newDirectoryCode;
		
		#region Class Private Members

		private bool myDialogResult;
		#endregion Class Private Members
		
		#region Class Public Members

		/// <summary>
		/// Výsledek zobrazení
		/// </summary>
		public bool getDialogResult
		{
			get { return myDialogResult; }
		}

		/// <summary>
		/// Vybraný adresář
		/// </summary>
		public DirectoryRowDto SelectedDirectory
		{
			get
			{
				// Tree items are TreeViewItems carrying a DirectoryRowDto in Tag; any other
				// selection yields null.
				var selectedItem = tvDirectories.SelectedItem as TreeViewItem;
				return selectedItem != null ? selectedItem.Tag as DirectoryRowDto : null;
			}
		}

		#endregion Class Public Members

		#region Class Constructor

		/// <summary>
		/// Konstruktor
		/// </summary>
		public VyberAdresare(UserDto user)
		{
			InitializeComponent();

			Loaded += window_Loaded;

			Width = 400;
			Height = 500;
			WindowStartupLocation = WindowStartupLocation.CenterScreen;
			workingUser = user;
		}
		#endregion Class Constructor

		#region Class Private Methods

		/// <summary>
		/// Událost načtení okna
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="routedEventArgs"></param>
		private void window_Loaded(object sender, RoutedEventArgs routedEventArgs)
		{
			// The controller and helper are created on Loaded, not in the constructor, because
			// they need the loaded tree and the window Dispatcher.
			dirTreeController = new DirectoryTreeController(tvDirectories, Resources);
			dirTreeController.TreeCreated += dirTreeController_OnTreeCreated;

			dirHelper = new DirectoryHelper(workingUser, Dispatcher);
			dirHelper.DirectorySaved += dirHelper_OnDirectorySaved;

			refreshDirectoryTree();
		}

		/// <summary>
		/// Událost uložení adresáře
		/// </summary>
		/// <param name="sender">Objekt nejvyšší úrovně</param>
		/// <param name="e">Argumenty</param>
		void dirHelper_OnDirectorySaved(object sender, DirectorySavedEventArgs e)
		{
			// A cancelled save keeps the tree and the selection as they were.
			if (e.Cancelled) return;

			newDirectoryCode = e.Code;
			refreshDirectoryTree();
		}

		/// <summary>
		/// Událost vytvoření stromu
		/// </summary>
		/// <param name="sender">Objekt nejvyšší úrovně</param>
		/// <param name="eventArgs">Argumenty</param>
		void dirTreeController_OnTreeCreated(object sender, EventArgs eventArgs)
		{
			foreach (TreeViewItem item in tvDirectories.Items)
				item.IsExpanded = true;

			// After a directory is created, its code is selected in the rebuilt tree; otherwise
			// code 0 is passed.
			dirTreeController.SelectDirectoryByCode(newDirectoryCode != null ? (int) newDirectoryCode : 0);

			updateButtons();
		}

		/// <summary>
		/// Událost změny výběru ve stromu adresářů
		/// </summary>
		/// <param name="sender">Objekt nejvyšší úrovně</param>
		/// <param name="e">Argumenty</param>
		private void tvDirectories_OnSelectedItemChanged(object sender, RoutedPropertyChangedEventArgs<object> e)
		{
			updateButtons();
		}

		/// <summary>
		/// Zavře okno bez vrácení adresáře
		/// </summary>
		/// <param name="sender">Objekt nejvyšší úrovně</param>
		/// <param name="e">Argumenty</param>
		private void btnCancel_Click(object sender, RoutedEventArgs e)
		{
			myDialogResult = false;
			Close();
		}

		/// <summary>
		/// Zavře okno a vrátí vybraný adresář
		/// </summary>
		/// <param name="sender">Objekt nejvyšší úrovně</param>
		/// <param name="e">Argumenty</param>
		private void btnOk_Click(object sender, RoutedEventArgs e)
		{
			myDialogResult = true;
			Close();
		}

		/// <summary>
		/// Zobrazí okno pro tvorbu nového adresáře
		/// </summary>
		/// <param name="sender">Objekt nejvyšší úrovně</param>
		/// <param name="e">Argumenty</param>
		private void btnNewDirectory_OnClick(object sender, RoutedEventArgs e)
		{
			// The new directory goes under the current selection; the tree reloads only when the
			// save raises DirectorySaved.
			dirHelper.NewDirectory(SelectedDirectory);
		}

		/// <summary>
		/// Obnoví kontrolu se stromem adresářů
		/// </summary>
		private void refreshDirectoryTree()
		{
			dirTreeController.CreateTree(false);
		}

		/// <summary>
		/// Aktualizuje tlačítka
		/// </summary>
		private void updateButtons()
		{
			// Both buttons follow the user's rights on the selected directory, so OK can be
			// pressed only on a directory that accepts documents.
			btnNewDirectory.IsEnabled = RightsHelper.CanInsertDirectory(SelectedDirectory);
			btnOk.IsEnabled = RightsHelper.CanInsertDocument(SelectedDirectory);
		}
		#endregion Class Private Methods
	}
}
