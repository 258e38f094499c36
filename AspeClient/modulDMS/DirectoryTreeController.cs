/*
 * Builds and drives a WPF tree of DMS directories. CreateTree fetches the directory list, clears
 * the tree and can first add two fixed entries and a blank item. It then adds a "DMS" root for the
 * directory with code 0, attaches child directories recursively by ParentCode, and raises
 * TreeCreated. Pressing the right button on a directory item selects it, and releasing it raises
 * ShowTreeMenuRequest with that item's DirectoryRowDto. SelectDirectoryByCode finds an item by its
 * directory code, expands its ancestors and selects it.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using Aldemex.Dms.Shared.DataTransferObjects;
using Aldemex.Dms.Shared.Enums;
using QuareNia;

namespace AspeClient.modulDMS
{
  public class DirectoryTreeController
  {
    #region Fields

    /// <summary>
    /// The tree this controller fills. Each CreateTree call clears all of its items, including any
    /// added from outside.
    /// </summary>
    private readonly TreeView tvDirectories;

    /// <summary>
    /// Styles for the two fixed entries are looked up here by key when CreateTree is asked to
    /// create them.
    /// </summary>
    private readonly ResourceDictionary resources;

    #endregion

    #region Events

    /// <summary>
    /// Handlers get arguments built from the DirectoryRowDto stored in the right-clicked item's
    /// Tag.
    /// </summary>
    public delegate void ShowTreeMenuRequestEventHandler(object sender, ShowTreeMenuRequestEventArgs e);

    /// <summary>
    ///   Událost je vyvolána po kliknutí pravým tlačítkem myši na pololžku stromu. Slouží k zobrazení místního nabídkového
    ///   menu.
    /// </summary>
    public event ShowTreeMenuRequestEventHandler ShowTreeMenuRequest;

    /// <summary>
    ///   Událost je vyvolána po vytvoření stromu složek.
    /// </summary>
    public event EventHandler TreeCreated;

    #endregion

    public DirectoryTreeController(TreeView treeView, ResourceDictionary localResources)
    {
      if (treeView == null)
      {
        throw new ArgumentNullException("treeView");
      }

      if (localResources == null)
      {
        throw new ArgumentNullException("localResources");
      }

      this.tvDirectories = treeView;
      this.resources = localResources;
    }

    /// <summary>
    ///   Metoda vytvoří strom složek, které jsou k danému kontextu přiřazeny a uživatel k nim má oprávnění.
    /// </summary>
    public void CreateTree(bool createNonTreeDirectories)
    {
      // The directory list is fetched again on every call, so each rebuild reflects the current
      // data.
      DirectoryRowDtoList directories = CommunicationsContainer.DirectoriesLst();

      this.createDirectoriesTreeView(directories, createNonTreeDirectories);

      // Raised only after the tree is rebuilt, so handlers can safely call SelectDirectoryByCode.
      this.onTreeCreated();
    }

    /// <summary>
    /// Metoda vybere v DMS stromu složek TreeView položku podle kódu složky
    /// </summary>
    /// <param name="directoryCode">Kód složky</param>
    public void SelectDirectoryByCode(int directoryCode)
    {
      List<TreeViewItem> items = new List<TreeViewItem>();
      // Collects items from every level, parents before children, so nested directories can be
      // matched too.
      this.getAllItemContainers(this.tvDirectories, items);

      // Every code is matched against a DirectoryRowDto Tag. The built-in entries carry DTOs with
      // codes -3 and -2, so they are found as well.
      // SingleOrDefault throws if two items share the code.
      TreeViewItem searchedItem =
          items.SingleOrDefault(
            i => i.Tag is DirectoryRowDto
                 && (i.Tag as DirectoryRowDto).Code == directoryCode
            );

      if (searchedItem == null)
      {
        return;
      }

      TreeViewItem originalSearchedItem = searchedItem;

      // Walks up the parent chain and expands each ancestor so the target becomes visible. The
      // loop ends at the top-level item, whose Parent is the TreeView itself.
      while (searchedItem.Parent is TreeViewItem)
      {
        searchedItem = searchedItem.Parent as TreeViewItem;
        searchedItem.IsExpanded = true;
      }

      // Refreshes the layout after the ancestors are expanded and again after selection, so the
      // tree reflects both changes immediately.
      this.tvDirectories.UpdateLayout();
      originalSearchedItem.IsSelected = true;
      this.tvDirectories.UpdateLayout();
    }

    #region Event Handling

    private void tvDirectoriesItem_OnMouseRightButtonDown(object sender, MouseButtonEventArgs mouseButtonEventArgs)
    {
      // Marking the press handled keeps enclosing items from reacting to the same click, so only
      // the innermost item gets selected.
      mouseButtonEventArgs.Handled = true;

      TreeViewItem treeItem = sender as TreeViewItem;

      if (treeItem == null)
      {
        return;
      }

      // Selecting on press means the menu requested on release refers to the item under the mouse.
      treeItem.IsSelected = true;
    }

    #endregion

    #region Helper Methods

    private void createDirectoriesTreeView(DirectoryRowDtoList directories, bool createNonTreeDirectories)
    {
      this.tvDirectories.Items.Clear();

      // The fixed entries get no mouse handlers, so right-clicking them never raises a menu
      // request.
      if (createNonTreeDirectories)
      {
        TreeViewItem treeItem1 =
          new TreeViewItem
          {
            Header = "Oblíbené dokumenty",
            Tag = new DirectoryRowDto(-3, ObjectState.Undefined, string.Empty)
            {
              Name = "Oblíbené dokumenty",
              CanRead = false,
              CanWrite = false,
              CanDelete = false,
              IsAdmin = false
            },
            Style = (Style)this.resources["TreeViewFolderFavoriteStyle"]
          };
        this.tvDirectories.Items.Add(treeItem1);

        TreeViewItem treeItem2 =
          new TreeViewItem
          {
            Header = "Posledně navštívené",
            Tag = new DirectoryRowDto(-2, ObjectState.Undefined, string.Empty)
            {
              Name = "Posledně navštívené",
              CanRead = false,
              CanWrite = false,
              CanDelete = false,
              IsAdmin = false
            },
            Style = (Style)this.resources["TreeViewFolderRecentStyle"]
          };
        this.tvDirectories.Items.Add(treeItem2);

        // Blank spacer item. Its null Tag is never matched by SelectDirectoryByCode.
        TreeViewItem separatorItem =
          new TreeViewItem
          {
            Header = string.Empty,
            Tag = null
          };
        this.tvDirectories.Items.Add(separatorItem);
      }

      // The directory with code 0 is the root. If it is missing, only the fixed entries are shown.
      // If two directories have code 0, SingleOrDefault throws.
      DirectoryRowDto parent = directories.Items.SingleOrDefault(d => d.Code == 0);

      if (parent == null)
      {
        return;
      }

      TreeViewItem treeItem3 =
        new TreeViewItem
        {
          Header = "DMS",
          Tag = parent
        };
      treeItem3.MouseRightButtonDown += tvDirectoriesItem_OnMouseRightButtonDown;
      treeItem3.MouseRightButtonUp += this.Item_MouseRightButtonUp;
      // The whole subtree is built before the root is added to the tree.
      this.createSubdirectories(0, treeItem3, directories);
      // After every rebuild, the DMS root starts out selected.
      treeItem3.IsSelected = true;

      this.tvDirectories.Items.Add(treeItem3);
    }

    private void createSubdirectories(int directoryCode, TreeViewItem treeItem, DirectoryRowDtoList directories)
    {
      // Children are picked by ParentCode and sorted by Name. For example, with {5, parent 0,
      // "B"}, {3, parent 0, "A"} and {7, parent 5}, the root gets A then B, and 7 goes under B.
      foreach (DirectoryRowDto item in directories.Items.Where(d => d.ParentCode == directoryCode).ToList().OrderBy(d => d.Name))
      {
        TreeViewItem subTreeItem =
          new TreeViewItem
          {
            Header = item.Name,
            Tag = item
          };
        subTreeItem.MouseRightButtonDown += tvDirectoriesItem_OnMouseRightButtonDown;
        subTreeItem.MouseRightButtonUp += this.Item_MouseRightButtonUp;

        this.createSubdirectories(item.Code, subTreeItem, directories);

        treeItem.Items.Add(subTreeItem);
      }
    }

    private void Item_MouseRightButtonUp(object sender, MouseButtonEventArgs e)
    {
      TreeViewItem item = sender as TreeViewItem;
      if (item == null)
      {
        return;
      }
      // Items without a DirectoryRowDto raise no request. The event is still marked handled, so
      // enclosing items don't raise a second request.
      DirectoryRowDto directory = item.Tag as DirectoryRowDto;

      if (directory != null)
      {
        this.onShowTreeMenuRequest(directory);
      }

      e.Handled = true;
    }

    /// <summary>
    /// Only direct TreeViewItem children are collected, depth-first, which matches how CreateTree
    /// adds its items.
    /// </summary>
    private void getAllItemContainers(ItemsControl itemsControl, List<TreeViewItem> itemsList)
    {
      foreach (TreeViewItem item in itemsControl.Items.OfType<TreeViewItem>())
      {
        itemsList.Add(item);

        if (item.HasItems)
        {
          this.getAllItemContainers(item, itemsList);
        }
      }
    }

    #endregion

    #region Form Event Actions

    private void onShowTreeMenuRequest(DirectoryRowDto directory)
    {
      if (this.ShowTreeMenuRequest != null)
      {
        ShowTreeMenuRequestEventArgs args = new ShowTreeMenuRequestEventArgs(directory);
        this.ShowTreeMenuRequest(this, args);
      }
    }

    private void onTreeCreated()
    {
      if (this.TreeCreated != null)
      {
        this.TreeCreated(this, new EventArgs());
      }
    }

    #endregion
  }
}
