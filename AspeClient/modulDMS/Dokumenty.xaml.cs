/*
 * Shows the content of one directory, the last-visited list or the favorites list as styled
 * ListBoxItems, and handles sorting, context menus, drag and drop, search and document preview for
 * them. A tree selection or a header check box calls loadContent, which fetches the data through
 * CommunicationsContainer, rebuilds lbDirectoryContent through the create methods and then redraws
 * the header check boxes for the current order. Every item gets the same mouse and key handlers.
 * Those handlers keep the shared Selections state current and pass the real work to Hlavni and its
 * helpers. Init must run before any loading or event, because almost every method dereferences
 * Hlavni.
 */
#region

using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;
using AspeClient.modulDMS.Resources;
using Aldemex.Dms.BusinessLayer;
using Aldemex.Dms.BusinessLayer.BusinessObjects;
using Aldemex.Dms.BusinessLayer.Classes;
using Aldemex.Dms.Shared.DataTransferObjects;
using Aldemex.Dms.Shared.Enums;
using WPFDXToolkit.Components;

#endregion

namespace AspeClient.modulDMS
{
	/// <summary> Interaction logic for Dokumenty.xaml </summary>
	public partial class Dokumenty : UserControl
	{
		/// <summary>
		/// Owning control, set by Init; sort order, view style, helpers, menus and toolbar updates
		/// are all read from it.
		/// </summary>
		public wpfModulDMSControl Hlavni { get; set; }

		public TreeView Strom
		{
			get { return tvDirectories; }
		}

		/// <summary>
		/// Last directory content loaded by loadDirectoryContent; the favorites and last-visited
		/// lists are kept in their own properties.
		/// </summary>
		public DirectoryContentDto CurrentDirectoryContent { get; set; }

		public LastVisitedDtoList LastVisitedContent { get; set; }

		public FavoriteDtoList FavoriteContent { get; set; }

		/// <summary>
		/// Item under the last left-button press on a list entry; MainWindow_MouseMove starts a
		/// drag only while this is not null.
		/// </summary>
		public ListBoxItem LbiSource
		{
			get { return lbiSource; }
		}

		public Dokumenty()
		{
			InitializeComponent();
		}

		public void Init(wpfModulDMSControl hlavni)
		{
			Hlavni = hlavni;
		}

		/// <summary>
		/// Rebuilds the list with all directories first, then only documents whose CanRead is true.
		/// Each group is sorted by the reflected property for the current order key, then by Name.
		/// For example, with order Created descending, directories dated 3 and 5 come out 5, 3, and
		/// two documents with equal Created values fall back to Name A before B.
		/// </summary>
		public void createDirectoryContent(DirectoryContentDto directoryContent)
		{
			//pomoci anonymni metody pridame do prohlizece obsah

			//vymazat Items
			if (directoryContent == null)
			{
				// A null argument returns before Items.Clear, so the previous items stay on
				// screen.
				return;
			}
			lbDirectoryContent.Items.Clear();

			// Directories have no version or size columns, so those keys map to Name here. With
			// FileSize, directories sort by name while documents sort by ActualVersionFileSize.
			PropertyInfo directoryPropertyInfo = typeof (DirectoryRowDto).GetProperty(getDirectoryOrderPropertyName(Hlavni.ActualListOrderBy));

			// The direction changes only the primary key; the ThenBy on Name is always ascending.
			// ToList builds the sorted list before any item is added.
			foreach (DirectoryRowDto directory in (Hlavni.ActualListOrderDirection == ListOrderDirection.Ascending)
			                                   	  	? directoryContent.Directories.OrderBy(d => directoryPropertyInfo.GetValue(d, null)).ThenBy(d => d.Name).ToList()
			                                      	: directoryContent.Directories.OrderByDescending(d => directoryPropertyInfo.GetValue(d, null)).ThenBy(d => d.Name).ToList())
			{
				//vytvorit polozky
				var lbi = createDirectoryContentItem(directory);

				//pridat je do Itemu
				lbDirectoryContent.Items.Add(lbi);
			}

			// GetProperty returns null for a name that DocumentRowDto lacks, and GetValue in the
			// sort would then throw, so the names from getDocumentOrderPropertyName must match
			// real properties.
			PropertyInfo propertyInfo = typeof(DocumentRowDto).GetProperty(getDocumentOrderPropertyName(Hlavni.ActualListOrderBy));

			foreach (DocumentRowDto dokument in (Hlavni.ActualListOrderDirection == ListOrderDirection.Ascending)
			                                    	? directoryContent.Documents.Where(d => d.CanRead).OrderBy(d => propertyInfo.GetValue(d, null)).ThenBy(d => d.Name).ToList()
			                                    	: directoryContent.Documents.Where(d => d.CanRead).OrderByDescending(d => propertyInfo.GetValue(d, null)).ThenBy(d => d.Name).ToList())
			{
				//vytvorit polozky
				var lbi = createDirectoryContentItem(dokument);

				//pridat je do Itemu
				lbDirectoryContent.Items.Add(lbi);
			}
		}
		/// <summary>
		/// Code -3 loads favorites and -2 loads last visited; any other value is treated as a
		/// directory code. The headers are redrawn afterwards so the check boxes match the order
		/// that was just used.
		/// </summary>
		public void loadContent(int code)
		{
			if (code == -3)
			{
				loadFavorites();
			}
			else if (code == -2)
			{
				loadLastVisited();
			}
			else
			{
				loadDirectoryContent(code);
			}

			setListHeaders(Hlavni.ActualListOrderBy, Hlavni.ActualListOrderDirection);
		}

		/// <summary>
		/// Loads the business object of the selected document and gets a preview stream for its
		/// last version, which it shows in a single viewer window that is reused between calls.
		/// </summary>
		public void previewDoc()
		{
			if (Selections.SelectedDocument == null)
			{
				return;
			}

			DocumentBo directory = Hlavni.DocHelper.GetDocumentBoForPreviw(Selections.SelectedDocument.Code);

			// Last() throws when VersionsList is empty, so a document here must have at least one
			// version.
			FileStream fileStream = Hlavni.DocHelper.DocumentPreview(directory.VersionsList.Last());

			if (fileStream == null)
			{
				return;
			}

			// The stream is rewound so the viewer reads it from the start.
			fileStream.Position = 0;
			if (docViewer == null)
			{
				try
				{
					docViewer = new WinDocumentViewer(fileStream, directory.VersionsList.Last().SourceFileName);
				}
				catch (System.Windows.Markup.XamlParseException)
				{
					// If building the viewer fails while parsing XAML, the new stream is released
					// before the exception is passed on, so it does not stay open.
					fileStream.Flush();
					fileStream.Dispose();
					throw;
				}
			}
			else
			{
				// The same stream is already shown, so the window is left as it is.
				if (fileStream.Equals(docViewer.DataStream))
				{
					return;
				}
				// The stream the viewer holds is released before the new one replaces it.
				if (docViewer.DataStream != null)
				{
					docViewer.DataStream.Flush();
					docViewer.DataStream.Dispose();
				}
				docViewer.SetData(fileStream, directory.VersionsList.Last().SourceFileName);
				docViewer.Activate();
			}

			// When the window closes, its stream is released and the field is cleared, so the next
			// preview builds a new window. A handler is added on each call that reaches this
			// point; because the first one to run clears the field, the null check stops the
			// others from repeating the cleanup.
			docViewer.Closed += delegate
			                    	{
			                    		if (docViewer != null)
			                    		{
			                    			docViewer.DataStream.Flush();
			                    			docViewer.DataStream.Dispose();
			                    			docViewer = null;
			                    		}
			                    	};
			docViewer.Show();
		}

		/// <summary>
		/// Null whenever no preview window is open; previewDoc decides whether to create or reuse
		/// the window from this.
		/// </summary>
		private WinDocumentViewer docViewer;

		/// <summary>
		/// Picks the style by DTO type plus the view suffix: a document in the default view gets
		/// "ListBoxDocumentStyleLarge". Any other DTO type returns null.
		/// </summary>
		private ListBoxItem createDirectoryContentItem(DtoBase dto)
		{
			var styleSuffix = getListBoxStyleSuffix();

			var directoryDto = dto as DirectoryRowDto;

			if (directoryDto != null)
			{
				return createListBoxItem(directoryDto, "ListBoxDirectoryStyle" + styleSuffix);
			}

			var documentDto = dto as DocumentRowDto;

			if (documentDto != null)
			{
				return createListBoxItem(documentDto, "ListBoxDocumentStyle" + styleSuffix);
			}

			return null;
		}

		/// <summary>
		/// Search results always use the "SearchResult" suffix; otherwise the view style from
		/// Hlavni is used, or "Large" when it is null or empty.
		/// </summary>
		private string getListBoxStyleSuffix()
		{
			string styleSuffix;
			if (Selections.IsShowingSearchResult)
			{
				styleSuffix = "SearchResult";
			}
			else if (String.IsNullOrEmpty(Hlavni.ZobrazeniStyle))
			{
				styleSuffix = "Large";
			}
			else
			{
				styleSuffix = Hlavni.ZobrazeniStyle;
			}
			return styleSuffix;
		}

		/// <summary>
		/// The style is looked up in this control's own Resources by name. The handlers attached
		/// here give every list entry the same behaviour: context menu on MouseUp, Return acting as
		/// a double click, and the drag source recorded on the left-button press.
		/// </summary>
		private ListBoxItem createListBoxItem(object item, String styleName)
		{
			var lbiDirectory = new ListBoxItem
			{
				DataContext = item,
				Style = (Style)(Resources[styleName])
			};

			lbiDirectory.MouseMove += MainWindow_MouseMove;
			// Attached to MouseUp; the handler itself ignores every button except the right one.
			lbiDirectory.MouseUp += directoryContentItem_MouseRightButtonDown;
			lbiDirectory.KeyUp += Result_KeyUp;
			lbiDirectory.MouseDoubleClick += directoryContentItem_DoubleClick;
			lbiDirectory.PreviewMouseLeftButtonDown += Lbi_MouseLeftButtonDown;

			return lbiDirectory;
		}

		/// <summary>
		/// The three loaders all run the same steps in the same order. The search flag is cleared
		/// before the items are built because getListBoxStyleSuffix reads it; otherwise the new
		/// items would get the search-result styles.
		/// </summary>
		private void loadLastVisited()
		{
			var lastVisitedDtoList = CommunicationsContainer.LastVisitedLst();

			LastVisitedContent = lastVisitedDtoList;

			//Vypneme zobrazení adorneru, pokud jsme v Obsahu adresáře
			Selections.IsShowingSearchResult = false;
			Hlavni.setDirectoryContentStyle();
			createLastVisited(LastVisitedContent);
			Hlavni.selectDirectoryContent();
			Hlavni.updateToolBarButtons();
		}

		private void loadFavorites()
		{
			var favoriteDtoList = CommunicationsContainer.FavoritesLst();

			FavoriteContent = favoriteDtoList;

			//Vypneme zobrazení adorneru, pokud jsme v Obsahu adresáře
			Selections.IsShowingSearchResult = false;
			Hlavni.setDirectoryContentStyle();
			createFavorites(FavoriteContent);
			Hlavni.selectDirectoryContent();
			Hlavni.updateToolBarButtons();
		}

		private void loadDirectoryContent(int directoryCode)
		{
			var directoryContentDto = CommunicationsContainer.DirectoryContentGet(directoryCode);

			CurrentDirectoryContent = directoryContentDto;

			//Vypneme zobrazení adorneru, pokud jsme v Obsahu adresáře
			Selections.IsShowingSearchResult = false;
			Hlavni.setDirectoryContentStyle();
			createDirectoryContent(CurrentDirectoryContent);
			Hlavni.selectDirectoryContent();
			Hlavni.updateToolBarButtons();
		}
		
		/// <summary>
		/// Builds the list from the documents of the last-visited entries only, with the same sort
		/// rules as documents in a directory. Unlike directory content, it does not filter on
		/// CanRead.
		/// </summary>
		private void createLastVisited(LastVisitedDtoList lastVisited)
		{
			lbDirectoryContent.Items.Clear();

			PropertyInfo propertyInfo = typeof(DocumentRowDto).GetProperty(getDocumentOrderPropertyName(Hlavni.ActualListOrderBy));

			foreach (DocumentRowDto dokument in (Hlavni.ActualListOrderDirection == ListOrderDirection.Ascending)
			                                       	? lastVisited.Items.Select(d => d.Document).OrderBy(d => propertyInfo.GetValue(d, null)).ThenBy(d => d.Name).ToList()
			                                       	: lastVisited.Items.Select(d => d.Document).OrderByDescending(d => propertyInfo.GetValue(d, null)).ThenBy(d => d.Name).ToList())
			{
				var lbi = createDirectoryContentItem(dokument);

				lbDirectoryContent.Items.Add(lbi);
			}
		}

		/// <summary>
		/// Maps the order key to a DocumentRowDto property name read by reflection. A key without a
		/// case throws, so a new ListOrderBy value needs a case here, in
		/// getDirectoryOrderPropertyName and in setListHeaders.
		/// </summary>
		private static string getDocumentOrderPropertyName(ListOrderBy listOrderBy)
		{
			switch (listOrderBy)
			{
				case ListOrderBy.Created:
				{
					return "Created";
				}
				case ListOrderBy.CreatedBy:
				{
					return "CreatedByName";
				}
                case ListOrderBy.FileSize:
				{
                    return "ActualVersionFileSize";
				}
				case ListOrderBy.Name:
				{
					return "Name";
				}
				case ListOrderBy.Type:
				{
					return "TypeName";
				}
				case ListOrderBy.Version:
				{
					return "ActualVersionName";
				}
				case ListOrderBy.VersionCreated:
				{
					return "ActualVersionCreated";
				}
				case ListOrderBy.VersionCreatedBy:
				{
					return "ActualVersionCreatedByName";
				}
				default: throw new ArgumentOutOfRangeException("listOrderBy");
			}
		}

		/// <summary>
		/// Same build as createLastVisited, but takes the documents from the favorites entries.
		/// </summary>
		private void createFavorites(FavoriteDtoList favorites)
		{
			//pomoci anonymni metody pridame do prohlizece obsah

			//vymazat Items
			lbDirectoryContent.Items.Clear();

			PropertyInfo propertyInfo = typeof(DocumentRowDto).GetProperty(getDocumentOrderPropertyName(Hlavni.ActualListOrderBy));

			foreach (DocumentRowDto dokument in (Hlavni.ActualListOrderDirection == ListOrderDirection.Ascending)
			                                    	? favorites.Items.Select(d => d.Document).OrderBy(d => propertyInfo.GetValue(d, null)).ThenBy(d => d.Name).ToList()
			                                    	: favorites.Items.Select(d => d.Document).OrderByDescending(d => propertyInfo.GetValue(d, null)).ThenBy(d => d.Name).ToList())
			{
				//vytvorit polozky
				var lbi = createDirectoryContentItem(dokument);

				//pridat je do Itemu
				lbDirectoryContent.Items.Add(lbi);
			}
		}

		/// <summary>
		/// Menu for a click on empty list space. All actions work on Selections.CurrentDirectory,
		/// and the enabled states are worked out from rights once, when the menu is built.
		/// </summary>
		private ContextMenu generateFreeSpaceMenu()
		{
			var menu = new ContextMenu();

			var menuItem = new MenuItem
			{
				Header = DokumentyStrings.strMenu_NewDocument,
				IsEnabled = RightsHelper.CanInsertDocument(Selections.CurrentDirectory)
			};

			menuItem.Click += delegate(object sender, RoutedEventArgs args)
			                  	{
			                  		Hlavni.DocHelper.NewDocument(Selections.CurrentDirectory);
			                  		Hlavni.updateToolBarButtons();
			                  	};
			menu.Items.Add(menuItem);

			var newFolerMenuItem = new MenuItem
			{
				Header = DokumentyStrings.strMenu_NewDirectory,
				IsEnabled = RightsHelper.CanInsertDirectory(Selections.CurrentDirectory)
			};

			newFolerMenuItem.Click += 
				delegate 
                           	{
                           		Hlavni.DirHelper.NewDirectory(Selections.CurrentDirectory);
                           	};
			menu.Items.Add(newFolerMenuItem);

			menu.Items.Add(new Separator());

			var menuItem2 = new MenuItem
			                	{
			                		Header = DokumentyStrings.strMenu_Paste,
			                		IsEnabled = (RightsHelper.CanPasteDocument(Selections.CurrentDirectory) || RightsHelper.CanPasteDirectory(Selections.CurrentDirectory))
			                	};

			menuItem2.Click += 
				delegate
			                   	{
			                   		// When both kinds of paste are allowed, the document paste
			                   		// wins and the directory waiting for paste is left alone.
			                   		if (RightsHelper.CanPasteDocument(Selections.CurrentDirectory))
			                   		{
			                   			Hlavni.DocHelper.MoveDocument(Selections.DocumentForPaste, Selections.CurrentDirectory);
			                   		}
			                   		else if (RightsHelper.CanPasteDirectory(Selections.CurrentDirectory))
			                   		{
			                   			Hlavni.DirHelper.MoveDirectory(Selections.DirectoryForPaste, Selections.CurrentDirectory);
			                   		}
			                   	};

			menu.Items.Add(menuItem2);

			return menu;
		}

		/// <summary>
		/// Menu for a directory entry. Rename, delete, cut, paste and properties act on the clicked
		/// directory, but New directory creates inside Selections.CurrentDirectory.
		/// </summary>
		private ContextMenu generateDirectoryMenu(DirectoryRowDto directory)
		{
			var menu = new ContextMenu();

			var menuItem = new MenuItem { Header = DokumentyStrings.strMenu_Open };
			menuItem.Click += 
				delegate
			                   	{
			                   		Hlavni.DirTreeController.SelectDirectoryByCode(directory.Code);
			                   	};
			menu.Items.Add(menuItem);

			var newFolerMenuItem = new MenuItem
			{
				Header = DokumentyStrings.strMenu_NewDirectory,
				IsEnabled = RightsHelper.CanInsertDirectory(Selections.CurrentDirectory)
			};
			newFolerMenuItem.Click +=
				delegate
                           	{
                           		Hlavni.DirHelper.NewDirectory(Selections.CurrentDirectory);
                           	};
			menu.Items.Add(newFolerMenuItem);

			var menuItem2 = new MenuItem
			                	{
			                		Header = DokumentyStrings.strMenu_Rename,
			                		IsEnabled = RightsHelper.CanRenameDirectory(directory)
			                	};

			menuItem2.Click += 
				delegate
			                   	{
			                   		Hlavni.DirHelper.RenameDirectory(directory);
			                   	};

			menu.Items.Add(menuItem2);

			var menuItem4 = new MenuItem
			                	{
			                		Header = DokumentyStrings.strMenu_Delete,
			                		IsEnabled = RightsHelper.CanDeleteDirectory(directory)
			                	};

			menuItem4.Click += 
				delegate
			                   	{
			                   		Hlavni.DirHelper.DeleteDirectory(directory);
			                   	};

			menu.Items.Add(menuItem4);

			menu.Items.Add(new Separator());

			var menuItem7 = new MenuItem
			                	{
			                		Header = DokumentyStrings.strMenu_Cut,
			                		IsEnabled = RightsHelper.CanCutDirectory(directory)
			                	};

			menuItem7.Click += 
				delegate
			                   	{
			                   		// Rights are checked again at click time, so a cut is not
			                   		// recorded if rights changed after the menu was built.
			                   		if (RightsHelper.CanCutDirectory(directory))
			                   		{
			                   			Selections.DirectoryForPaste = directory;
			                   		}
			                   	};

			menu.Items.Add(menuItem7);

			var menuItem8 = new MenuItem
			                	{
			                		Header = DokumentyStrings.strMenu_Paste,
			                		IsEnabled = RightsHelper.CanPasteDirectory(directory) || RightsHelper.CanPasteDocument(directory)
			                	};

			// Pastes into the clicked directory, with the document paste tried first, as in the
			// free-space menu.
			menuItem8.Click += 
				delegate
			                   	{
			                   		if (RightsHelper.CanPasteDocument(directory))
			                   		{
			                   			Hlavni.DocHelper.MoveDocument(Selections.DocumentForPaste, directory);
			                   		}
			                   		else if (RightsHelper.CanPasteDirectory(directory))
			                   		{
			                   			Hlavni.DirHelper.MoveDirectory(Selections.DirectoryForPaste, directory);
			                   		}
			                   	};

			menu.Items.Add(menuItem8);

			menu.Items.Add(new Separator());

			var menuItem10 = new MenuItem
			                 	{
			                 		Header = DokumentyStrings.strMenu_Properties,
			                 		IsEnabled = RightsHelper.CanEditDirectoryProperties(directory)
			                 	};

			menuItem10.Click += 
				delegate
			                    	{
			                    		Hlavni.DirHelper.EditDirectoryRights(directory);
			                    	};

			menu.Items.Add(menuItem10);

			return menu;
		}

		/// <summary>
		/// Menu for a document entry. Favorite and clipboard labels and enabled states are taken
		/// from the document as it was when the menu opened.
		/// </summary>
		private ContextMenu generateDocumentMenu(DocumentRowDto document)
		{
			var menu = new ContextMenu();

			var menuItemDetail = new MenuItem { Header = DokumentyStrings.strMenu_Detail };

			menuItemDetail.Click +=
				delegate
			                   	{
			                   		// Opening the detail also records the document in the
			                   		// last-visited list.
			                   		Hlavni.switchToDetail(false);
			                   		addDocumentToLastVisited(document);
			                   	};

			menu.Items.Add(menuItemDetail);

			var menuItem = new MenuItem
			               	{
			               		Header = DokumentyStrings.strMenu_NewDocument,
			               		IsEnabled = RightsHelper.CanInsertDocument(Selections.CurrentDirectory)
			               	};

			menuItem.Click += 
				delegate
			                  	{
			                  		Hlavni.DocHelper.NewDocument(Selections.CurrentDirectory);
			                  	};

			menu.Items.Add(menuItem);

			var menuItemNewSubDocument = new MenuItem
			                         	{
			                         		Header = DokumentyStrings.strMenu_NewSubDocument,
			                         		IsEnabled = RightsHelper.CanInsertDocument(Selections.CurrentDirectory) && document != null
			                         	};

			// Passes the clicked document's code so the new document is created under it, in the
			// current directory.
			menuItemNewSubDocument.Click +=
				delegate
												    {
												    	Hlavni.DocHelper.NewDocument(Selections.CurrentDirectory, document.Code);
												    };

			menu.Items.Add(menuItemNewSubDocument);

			var menuItem2 = new MenuItem
			                	{
			                		Header = DokumentyStrings.strMenu_NewDocumentVersion, 
									IsEnabled = RightsHelper.CanInsertNewVersion(document)
			                	};

			menuItem2.Click += 
				delegate
			                   	{
									Hlavni.DocHelper.NewDocumentVersion(document);
			                   	};

			menu.Items.Add(menuItem2);

			var menuItem3 = new MenuItem
			                	{
			                		Header = DokumentyStrings.strDocument_OpenDocument,
			                		IsEnabled = RightsHelper.CanDownloadFile(document)
			                	};

			menuItem3.Click += 
				delegate
			                   	{
			                   		Hlavni.DocHelper.DownloadActualVersionFile(document, false);
			                   	};

			menu.Items.Add(menuItem3);

			var menuItem4 = new MenuItem
			                	{
			                		Header = DokumentyStrings.strMenu_Delete, 
									IsEnabled = RightsHelper.CanDeleteDocument(document)
			                	};

			menuItem4.Click += 
				delegate
			                   	{
			                   		Hlavni.DocHelper.DeleteDocument(document);
			                   	};

			menu.Items.Add(menuItem4);

			var menuItem5 = new MenuItem
			                	{
			                		Header = document.IsFavorite ? DokumentyStrings.strMenu_RemoveFromFavorites : DokumentyStrings.strMenu_AddToFavorites
			                	};
			menuItem5.Click += 
				delegate
			                   	{
			                   		Hlavni.DocHelper.SwitchDocumentFavorite(document.Code);
			                   	};
			menu.Items.Add(menuItem5);

			menu.Items.Add(new Separator());

			var menuItem7 = new MenuItem
			                	{
			                		Header = DokumentyStrings.strMenu_Cut,
			                		IsEnabled = RightsHelper.CanCutDocument(document)
			                	};

			menuItem7.Click += 
				delegate
			                   	{
			                   		if (RightsHelper.CanCutDocument(document))
			                   		{
			                   			Selections.DocumentForPaste = document;
			                   		}
			                   	};

			menu.Items.Add(menuItem7);

			var menuItem8 = new MenuItem
			                	{
			                		Header = DokumentyStrings.strMenu_Paste,
			                		IsEnabled = RightsHelper.CanPasteDocument(Selections.CurrentDirectory) || RightsHelper.CanPasteDirectory(Selections.CurrentDirectory)
			                	};
			// Paste here targets the current directory, not the clicked document.
			menuItem8.Click += 
				delegate
			                   	{
			                   		if (RightsHelper.CanPasteDocument(Selections.CurrentDirectory))
			                   		{
			                   			Hlavni.DocHelper.MoveDocument(Selections.DocumentForPaste, Selections.CurrentDirectory);
			                   		}
			                   		else if (RightsHelper.CanPasteDirectory(Selections.CurrentDirectory))
			                   		{
			                   			Hlavni.DirHelper.MoveDirectory(Selections.DirectoryForPaste, Selections.CurrentDirectory);
			                   		}
			                   	};
			menu.Items.Add(menuItem8);

			menu.Items.Add(new Separator());

			var menuItem9 = new MenuItem
			                	{
			                		Header = DokumentyStrings.strMenu_AddToClipboard, 
									IsEnabled = !Selections.IsDocumentInClipboard(document)
			                	};

			menuItem9.Click += 
				delegate
			                   	{
			                   		Selections.AddDocumentToClipboard(Selections.SelectedDocument);
			                   	};

			menu.Items.Add(menuItem9);

			var menuItemDownloadHere = new MenuItem
			                       		{
			                       			Header = DokumentyStrings.strMenu_Download,
											IsEnabled = RightsHelper.CanDownloadFile(document)
			                       		};

			menuItemDownloadHere.Click += 
				delegate
			                          	{
			                          		Hlavni.DocHelper.DownloadActualVersionFile(document, true);
			                          	};

			menu.Items.Add(menuItemDownloadHere);

			menu.Items.Add(new Separator());

			var menuItem10 = new MenuItem
			                 	{
			                 		Header = DokumentyStrings.strMenu_Properties, 
									IsEnabled = RightsHelper.CanEditDocumentProperties(document)
			                 	};

			menuItem10.Click += 
				delegate
			                    	{
			                    		// After the rights dialog, the document's directory is
			                    		// selected in the tree and the list entry with the same
			                    		// code is selected again, or the first entry if none
			                    		// matches. DirectoryCode must have a value, or Value
			                    		// throws.
			                    		Hlavni.DocHelper.EditDocumentRights(document);

			                    		Hlavni.DirTreeController.SelectDirectoryByCode(document.DirectoryCode.Value);

			                    		var datumListBoxItems = lbDirectoryContent.Items.Cast<ListBoxItem>().
			                    			Where(lbi => lbi.DataContext is DocumentRowDto && (lbi.DataContext as DocumentRowDto).Code == document.Code);
			                    		if (datumListBoxItems.Count()>0)
			                    		{
											datumListBoxItems.Single(X=>X.IsSelected=true);
			                    		}
			                    		else
			                    		{
			                    			lbDirectoryContent.SelectedIndex = 0;
			                    		}
			                    	};

			menu.Items.Add(menuItem10);

			return menu;
		}

		private void addDocumentToLastVisited(DocumentRowDto document)
		{
			// Saves a new last-visited record with code -1 and state Created, stamped with the
			// current time and the working user's code.
			CommunicationsContainer.LastVisitedSave(new LastVisitedDto(-1, ObjectState.Created, string.Empty) { Document = document, UserCode = Hlavni.WorkingUser.Code, Visited = DateTime.Now });
		}

		/// <summary>
		/// Every header starts as a three-state box with no value. Only the active column becomes
		/// two-state, with checked meaning descending: Type descending leaves cbTypeHeader checked
		/// and all the others indeterminate. cbListHeader_OnCheckedChanged ignores the null state,
		/// so this reset does not start another reload.
		/// </summary>
		private void setListHeaders(ListOrderBy orderBy, ListOrderDirection orderDirection)
		{
			cbNameHeader.IsThreeState = true;
			cbNameHeader.IsChecked = null;

			cbVersionHeader.IsThreeState = true;
			cbVersionHeader.IsChecked = null;

			cbTypeHeader.IsThreeState = true;
			cbTypeHeader.IsChecked = null;

			cbCreatedHeader.IsThreeState = true;
			cbCreatedHeader.IsChecked = null;

			cbCreatedByHeader.IsThreeState = true;
			cbCreatedByHeader.IsChecked = null;

			cbVersionCreatedHeader.IsThreeState = true;
			cbVersionCreatedHeader.IsChecked = null;

			cbVersionCreatedByHeader.IsThreeState = true;
			cbVersionCreatedByHeader.IsChecked = null;

			cbFileSizeHeader.IsThreeState = true;
			cbFileSizeHeader.IsChecked = null;

			switch (orderBy)
			{
				case ListOrderBy.Name:
				{
					cbNameHeader.IsThreeState = false;
					cbNameHeader.IsChecked = orderDirection == ListOrderDirection.Descending;
					break;
				}
				case ListOrderBy.Version:
				{
					cbVersionHeader.IsThreeState = false;
					cbVersionHeader.IsChecked = orderDirection == ListOrderDirection.Descending;
					break;
				}
				case ListOrderBy.Type:
				{
					cbTypeHeader.IsThreeState = false;
					cbTypeHeader.IsChecked = orderDirection == ListOrderDirection.Descending;
					break;
				}
				case ListOrderBy.Created:
				{
					cbCreatedHeader.IsThreeState = false;
					cbCreatedHeader.IsChecked = orderDirection == ListOrderDirection.Descending;
					break;
				}
				case ListOrderBy.CreatedBy:
				{
					cbCreatedByHeader.IsThreeState = false;
					cbCreatedByHeader.IsChecked = orderDirection == ListOrderDirection.Descending;
					break;
				}
				case ListOrderBy.VersionCreated:
				{
					cbVersionCreatedHeader.IsThreeState = false;
					cbVersionCreatedHeader.IsChecked = orderDirection == ListOrderDirection.Descending;
					break;
				}
				case ListOrderBy.VersionCreatedBy:
				{
					cbVersionCreatedByHeader.IsThreeState = false;
					cbVersionCreatedByHeader.IsChecked = orderDirection == ListOrderDirection.Descending;
					break;
				}
				case ListOrderBy.FileSize:
				{
					cbFileSizeHeader.IsThreeState = false;
					cbFileSizeHeader.IsChecked = orderDirection == ListOrderDirection.Descending;
					break;
				}
				default: throw new ArgumentOutOfRangeException("orderBy");
			}
		}

		/// <summary>
		/// Only Created and CreatedBy exist for directories; every other key falls back to Name.
		/// </summary>
		private static string getDirectoryOrderPropertyName(ListOrderBy listOrderBy)
		{
			switch (listOrderBy)
			{
				case ListOrderBy.Created:
				{
					return "Created";
				}
				case ListOrderBy.CreatedBy:
				{
					return "CreatedByName";
				}
				case ListOrderBy.Name:
				case ListOrderBy.Version:
				case ListOrderBy.Type:
				case ListOrderBy.VersionCreated:
				case ListOrderBy.VersionCreatedBy:
				case ListOrderBy.FileSize:
				{
					return "Name";
				}
				default: throw new ArgumentOutOfRangeException("listOrderBy");
			}
		}

		/// <summary>
		/// DoDragDrop blocks until the drop ends. The finally block clears InProgress even if the
		/// drag throws. The ListBoxItem itself is the payload, offered under the Text format.
		/// </summary>
		private void provedDragAndDropDokumentu()
		{
			DragDropDokumentDto.InProgress = true;

			try
			{
				var lbi = LbiSource;
				var dataobj = new DataObject(DataFormats.Text, lbi);
				DragDrop.DoDragDrop(lbi, dataobj, DragDropEffects.Copy);
			}
			finally
			{
				DragDropDokumentDto.InProgress = false;
			}
		}

		/// <summary>
		/// Return on an entry runs the double-click path with a synthetic left-button event.
		/// </summary>
		private void Result_KeyUp(object sender, KeyEventArgs e)
		{
			if (e.Key == Key.Return)
			{
				directoryContentItem_DoubleClick(sender, new MouseButtonEventArgs(Mouse.PrimaryDevice, 0, MouseButton.Left));
			}
		}
		/// <summary>
		/// Although it is attached to MouseUp, it acts only on the right button. It selects the
		/// entry, builds a directory or a document menu from its DataContext and marks the event
		/// handled.
		/// </summary>
		private void directoryContentItem_MouseRightButtonDown(object sender, MouseButtonEventArgs e)
		{
			if (e.ChangedButton != MouseButton.Right)
			{
				return;
			}

			var lbi = sender as ListBoxItem;

			if (lbi == null)
			{
				return;
			}

			var directory = lbi.DataContext as DirectoryRowDto;
			if (directory != null)
			{
				lbi.IsSelected = true;
				var menu = generateDirectoryMenu(directory);

				Hlavni.showMenu(menu);

				e.Handled = true;
				return;
			};

			var document = lbi.DataContext as DocumentRowDto;
			if (document != null)
			{
				lbi.IsSelected = true;
				var menu = generateDocumentMenu(document);

				Hlavni.showMenu(menu);

				e.Handled = true;
				return;
			};
		}

		#region MainWindow code

		//Jakmile je vybrán strom adresařů vypriace level
		private void tvDirectories_selectedItemChanged(Object sender, RoutedPropertyChangedEventArgs<Object> e)
		{
			// The new tree item must carry a DirectoryRowDto in its Tag. The content is loaded
			// before Selections.CurrentDirectory is changed, so during loading the old current
			// directory is still stored there.
			var item = e.NewValue as TreeViewItem;

			if (item == null || item.Tag == null)
			{
				return;
			}

			var dto = item.Tag as DirectoryRowDto;

			if (dto == null)
			{
				return;
			}

			loadContent(dto.Code);

			Selections.CurrentDirectory = dto;
		}

		/// <summary>
		/// Only file drops are handled. The target must be the TreeViewItem that is directly under
		/// the pointer, with a DirectoryRowDto Tag; anything else is ignored.
		/// </summary>
		private void tvDirectories_OnDrop(object sender, DragEventArgs e)
		{
			var files = e.Data.GetData(DataFormats.FileDrop) as string[];

			if (files == null) 
            {
                return;
            }

			var zdrojAdresar = files.Select(p => new FileInfo(p)).ToList();

			if (zdrojAdresar.Count == 0)
			{
				return;
			}

			var item = Mouse.DirectlyOver;
			if (item == null || (!(item is TreeViewItem)))
			{
				return;
			}
			var xItem = item as TreeViewItem;
			if (!(xItem.Tag is DirectoryRowDto))
			{
				return;
			}

			Hlavni.DocHelper.DropFiles(zdrojAdresar, xItem.Tag as DirectoryRowDto);
		}

		/// <summary>
		/// Keeps the column header aligned with the list rows. The right margin is 1 without a
		/// vertical scroll bar, otherwise the bar's actual width, or 18 when the bar cannot be
		/// found.
		/// </summary>
		private void lbDirectoryContent_OnLayoutUpdated(object sender, EventArgs e)
		{
			if (gridHeader.Visibility != Visibility.Visible)
			{
				return;
			}

			// Relies on the list's template having a Border as its first child and a ScrollViewer
			// as that Border's first child.
			var scrollViewer = (ScrollViewer)VisualTreeHelper.GetChild((Border)VisualTreeHelper.GetChild(lbDirectoryContent, 0), 0);

			if (scrollViewer == null)
			{
				return;
			}

			if (scrollViewer.ComputedVerticalScrollBarVisibility == Visibility.Collapsed)
			{
				gridHeader.Margin = new Thickness(3, 0, 1, 0);
				return;
			}

			var verticalScrollBar = Hlavni.getScrollBar(lbDirectoryContent, System.Windows.Controls.Orientation.Vertical);

			gridHeader.Margin = verticalScrollBar == null ? new Thickness(3, 0, 18, 0) : new Thickness(3, 0, verticalScrollBar.ActualWidth, 0);
		}

		/// <summary>
		/// Files dropped on empty space go to the current directory, on a directory entry to that
		/// directory, and on a document entry to that document. An entry holding any other
		/// DataContext throws.
		/// </summary>
		private void lbDirectoryContent_OnDrop(object sender, DragEventArgs e)
		{
			var files = e.Data.GetData(DataFormats.FileDrop) as string[];

			if (files == null)
			{
				return;
			}

			var zdrojAdresar = files.Select(p => new FileInfo(p)).ToList();

			if (zdrojAdresar.Count == 0)
			{
				return;
			}

			var item = Mouse.DirectlyOver;

			if (item == null || !(item is ListBoxItem))
			{
				Hlavni.DocHelper.DropFiles(zdrojAdresar, Selections.CurrentDirectory);
				return;
			}

			var lbi = item as ListBoxItem;

			if (lbi.DataContext is DirectoryRowDto)
			{
				Hlavni.DocHelper.DropFiles(zdrojAdresar, lbi.DataContext as DirectoryRowDto);
				return;
			}
			
			if (lbi.DataContext is DocumentRowDto)
			{
				Hlavni.DocHelper.DropFilesOnDocument(zdrojAdresar, lbi.DataContext as DocumentRowDto, Selections.CurrentDirectory);
				return;
			}
			throw new InvalidOperationException("ListBoxItem.DataContext must be DirectoryRowDto or DocumentRowDto.");
		}

		/// <summary>
		/// Only the first added item is stored. A directory returns before the toolbar update; a
		/// document, or a change with nothing added, updates the toolbar.
		/// </summary>
		private void lbDirectoryContent_OnSelectionChanged(object sender, SelectionChangedEventArgs e)
		{
			if (e.AddedItems.Count > 0)
			{
				var item = e.AddedItems[0] as ListBoxItem;

				if (item == null)
				{
					return;
				}

				var directoryRowDto = item.DataContext as DirectoryRowDto;

				if (directoryRowDto != null)
				{
					Selections.SelectedDirectory = directoryRowDto;
					return;
				}

				var documentRowDto = item.DataContext as DocumentRowDto;

				if (documentRowDto != null)
				{
					Selections.SelectedDocument = documentRowDto;
				}
			}
			Hlavni.updateToolBarButtons();
		}

		private void lbDirectoryContent_OnMouseRightButtonDown(object sender, MouseButtonEventArgs e)
		{
			// Handling the event and clearing the selections makes the menu act on the current
			// directory rather than on any earlier selection.
			e.Handled = true;
			Selections.ClearSelections();
			var menu = generateFreeSpaceMenu();
			Hlavni.showMenu(menu);
		}

		/// <summary>
		/// A document opens a preview when its file may be downloaded, otherwise its detail plus a
		/// last-visited record. A directory is selected in the tree instead.
		/// </summary>
		private void directoryContentItem_DoubleClick(object sender, MouseButtonEventArgs e)
		{
			var lbi = sender as ListBoxItem;
			if (lbi == null)
			{
				return;
			}

			var documentRowDto = lbi.DataContext as DocumentRowDto;
			if (documentRowDto != null)
			{
				if (RightsHelper.CanDownloadFile(Selections.SelectedDocument))
				{
					previewDoc();
				}
				else
				{
					Hlavni.switchToDetail(false);
					addDocumentToLastVisited(documentRowDto);
				}
				return;
			}

			if (lbi.DataContext is DirectoryRowDto)
			{
				Hlavni.DirTreeController.SelectDirectoryByCode((lbi.DataContext as DirectoryRowDto).Code);
			}
		}

		public void tbxSearch_OnKeyDown(object sender, KeyEventArgs e)
		{
			if (e.Key != Key.Return)
			{
				return;
			}

			//Overíme O jakých "rootélementech" hledáme a zda není delší výraz zadán
			if (Selections.CurrentDirectory == null || Hlavni.Hledani.TbxSearch.Text == null || Hlavni.Hledani.TbxSearch.Text.Length < 2)
			{
				return;
			}

			//Provedeme hledání
			Hlavni.searchContent(Selections.CurrentDirectory.Code, Hlavni.Hledani.TbxSearch.Text);
		}

		public void btnSearch_OnClick(object sender, RoutedEventArgs e)
		{
			//Overíme O jakých "rootélementech" hledáme a zda není delší výraz zadán
			if (Selections.CurrentDirectory == null || Hlavni.Hledani.TbxSearch.Text == null || Hlavni.Hledani.TbxSearch.Text.Length < 2)
			{
				return;
			}

			// Unlike the Return key path, the button searches only when the current directory code
			// is zero or more.
			if (Selections.CurrentDirectory.Code >= 0)
			{
				Hlavni.searchContent(Selections.CurrentDirectory.Code, Hlavni.Hledani.TbxSearch.Text);
			}
		}

		/// <summary>
		/// Adds the splitter's horizontal change to the bound column width: width 120 with a change
		/// of -15 becomes 105.
		/// </summary>
		private void gsColumn_Drop(object sender, System.Windows.Controls.Primitives.DragDeltaEventArgs e)
		{
			var colSplitter = (sender as System.Windows.Controls.GridSplitter);

			var holder = colSplitter.DataContext as PropertiesHolder;

			var newWidth = holder.Width + e.HorizontalChange;

			holder.Width = newWidth;
		}

		/// <summary>
		/// Mirrors the list's horizontal scroll onto the header. At the right end the header is
		/// placed one unit short: offset 200 with ScrollableWidth 200 moves the header to 199.
		/// </summary>
		private void lbDirectoryContent_ScrollChanged(object sender, RoutedEventArgs e)
		{
			var horOffset = (e.OriginalSource as ScrollViewer).HorizontalOffset;

			if (horOffset <= 0)
			{
				scrollGridHeader.ScrollToLeftEnd();
            }
			else if ((e.OriginalSource as ScrollViewer).HorizontalOffset >= (e.OriginalSource as ScrollViewer).ScrollableWidth)
			{
				scrollGridHeader.ScrollToHorizontalOffset(horOffset - 1);
            }
			else
			{
				scrollGridHeader.ScrollToHorizontalOffset(horOffset);
			}
		}

		private ListBoxItem lbiSource;
		/// <summary>
		/// Walks up the visual tree from the element under the pointer to the nearest ListBoxItem.
		/// That item becomes both the drag source and the source given to DragDropDokumentDto.
		/// </summary>
		private void Lbi_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
		{
			//Uchopíme položku a převedeme ho na ListBoxItem
			lbiSource = e.OriginalSource as ListBoxItem;
			var xx = lbDirectoryContent.InputHitTest(e.GetPosition(lbDirectoryContent)) as UIElement;

			while (xx != null)
			{
				if (xx is ListBoxItem)
				{
					lbiSource = (ListBoxItem)xx;
					break;
				}
				xx = VisualTreeHelper.GetParent(xx) as UIElement;
			}
			DragDropDokumentDto.setSource(lbDirectoryContent, lbiSource);
		}

		/// <summary>
		/// The box's Tag must be a ListOrderBy and its state not null; checked means descending. A
		/// new key or direction is stored on Hlavni, and the current directory is then reloaded.
		/// </summary>
		private void cbListHeader_OnCheckedChanged(object sender, RoutedEventArgs e)
		{
			var cb = sender as CheckBox;

			if (cb == null)
			{
				return;
			}

			if (!(cb.Tag is ListOrderBy) || !cb.IsChecked.HasValue)
			{
				return;
			}

			var orderProperty = (ListOrderBy)cb.Tag;
			var orderDirection = cb.IsChecked.Value ? ListOrderDirection.Descending : ListOrderDirection.Ascending;

			if (orderProperty == Hlavni.ActualListOrderBy
				&& orderDirection == Hlavni.ActualListOrderDirection)
			{
				return;
			}

			Hlavni.ActualListOrderBy = orderProperty;
			Hlavni.ActualListOrderDirection = orderDirection;
			loadContent(Selections.CurrentDirectory.Code);
		}

		/// <summary>
		/// A drag starts once the pointer moves over an entry with the left button held, after a
		/// press has recorded a source item.
		/// </summary>
		private void MainWindow_MouseMove(object sender, MouseEventArgs e)
		{
			if (LbiSource == null)
			{
				return;
			}
			if (e.LeftButton != MouseButtonState.Pressed)
			{
				return;
			}

			provedDragAndDropDokumentu();
		}

		#endregion
	}
}
