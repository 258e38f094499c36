/*
 * Runs document-management operations for a WPF client: loading, creating, versioning, moving,
 * deleting, favouriting, editing rights and downloading documents through CommunicationsContainer
 * calls, with RightsHelper checks before creating, versioning, deleting, moving and editing. A new
 * file is hashed with SHA-256 and sent to the server chunk by chunk through FileUploadProvider.
 * The document record is saved only after the last chunk; downloads likewise pull chunks through
 * FileDownloadProvider. Every save outcome is reported through the DocumentSaved event, whose
 * arguments say whether a save was triggered and whether it was cancelled or failed. The instance
 * keeps state between calls: fileToUpload is the file a later save uploads, and fuProvider and
 * fdProvider hold the transfer in progress. Dialogs continue multi-step flows from their Closed
 * handlers, and multi-file creation walks an index through a list of NewDocumentInfo until
 * MultipleDocumentSaveCompleted is raised.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Security.Cryptography;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Controls;

using AspeClient.modulDMS.Akce;
using AspeSdilene;

using Aldemex.Dms.BusinessLayer;
using Aldemex.Dms.BusinessLayer.BusinessObjects;
using Aldemex.Dms.BusinessLayer.Classes;
using Aldemex.Dms.Shared;
using Aldemex.Dms.Shared.DataTransferObjects;
using Aldemex.Dms.Shared.Enums;
using Aldemex.Dms.Shared.FileTransfer;
using Aldemex.Dms.Shared.FileTransfer.Enums;
using DokumentyStrings = AspeClient.modulDMS.Resources.DokumentyStrings;



namespace AspeClient.modulDMS
{
	/// <summary>
	/// Public helper class for handling all DMS operations against Aspe server.
	/// </summary>
	public class DocumentHelper
	{
		#region fields

		/// <summary>
		/// Name of the log file, appended by plain string concatenation to the folder path from
		/// Tools.CestaProUkladaniLogu; the leading backslash supplies the separator.
		/// </summary>
		private const string log = @"\AspeClient_DMS_Errors.log";
		/// <summary>
		/// Holds the file most recently chosen or passed in. saveDocument uploads it whenever the
		/// selected version is New, so it must be set by NewDocument, NewDocumentVersion or the
		/// three-argument SaveDocument before such a save.
		/// </summary>
		private FileInfo fileToUpload;

		/// <summary>
		/// Detail control that receives loaded and newly created documents. It stays null with the
		/// user-code constructor, so LoadDocument, NewDocumentVersion for a DocumentRowDto and
		/// SwitchDocumentFavorite need the constructor that supplies it.
		/// </summary>
		private readonly Detail.Detail dokumentDetail;
		private readonly UserDto workingUser;

		/// <summary>
		/// Download in progress. client_FileDownloadCompleted reads it to build each next chunk
		/// request, and every new download or preview replaces it.
		/// </summary>
		private FileDownloadProvider fdProvider;
		/// <summary>
		/// Upload in progress. Each uploadFile call replaces it, and uploadFileChunk pulls the next
		/// chunk request from it until none remains.
		/// </summary>
		private FileUploadProvider fuProvider;

		public delegate void DocumentSavedEventHandler(object sender, DocumentSavedEventArgs e);
		/// <summary>
		/// Backing delegate for DocumentSaved, invoked directly by onDocumentSaved.
		/// </summary>
		DocumentSavedEventHandler _documentSaved;
		/// <summary>
		/// A single dialog reused by every download and preview. Its FileName is also the target
		/// path in the temp-folder case and the path started after the download.
		/// </summary>
		readonly System.Windows.Forms.SaveFileDialog saveFileDialog = new System.Windows.Forms.SaveFileDialog();

		/// <summary>
		/// Receives the document built by newSingleDocument when no detail control is attached, so
		/// the FileInfo overload of NewDocument can return it.
		/// </summary>
		DocumentBo dragDropDokumentWF;

		#endregion


		#region events

		/// <summary>
		/// Raised just before a single new document or a new version is built, so listeners can
		/// react before the detail's document is replaced.
		/// </summary>
		public event EventHandler NewSingleDocumentCreated;
		/// <summary>
		/// Adding a handler first drops every handler already attached, so only the most recently
		/// added subscriber receives DocumentSaved; removal works as usual.
		/// </summary>
		public event DocumentSavedEventHandler DocumentSaved
		{
			add
			{
				var il = _documentSaved?.GetInvocationList();
				if (il != null && il.Count() > 0)
					_documentSaved = null;
				_documentSaved += value;
			}
			remove { _documentSaved -= value; }
		}

		/// <summary>
		/// Raised when saveNextDocument runs past the last entry of a batch. A duplicate or failed
		/// save in the batch ends the chain with DocumentSaved instead, and then this event is not
		/// raised.
		/// </summary>
		public event EventHandler MultipleDocumentSaveCompleted;

		#endregion


		#region constructors

		/// <summary>
		/// Constructor for interactive use: documents are shown in the given detail control, and
		/// results are reported through the events.
		/// </summary>
		public DocumentHelper(UserDto user, Detail.Detail detailControl)
		{
			this.workingUser = user;
			this.dokumentDetail = detailControl;
		}

		/// <summary>
		/// Constructor without a detail control. It loads the user by code and fills Helper's
		/// shared attribute, type and table lists from one InitDataGet call when any of them is
		/// missing. The FileInfo overload of NewDocument looks up its table name in that table
		/// list, so the list must be loaded first.
		/// </summary>
		public DocumentHelper(int kodUzivatele)
		{
			workingUser = CommunicationsContainer.UzivatelGet(kodUzivatele);
			// Because all three lists are tested together, a partly filled cache is reloaded as a
			// whole.
			if (Helper.Attributes == null || Helper.Types == null || Helper.AldemexTables == null)
			{
				var initData = CommunicationsContainer.InitDataGet();
				Helper.Attributes = initData.Attributes;
				Helper.Types = initData.Types;
				Helper.AldemexTables = initData.AldemexTables;
			}
		}

		#endregion


		#region public methods

		/// <summary>
		/// Loads document from database.
		/// </summary>
		/// <param name="documentCode">Document code.</param>
		/// <param name="versionCode">Version code.</param>
		public void LoadDocument(int documentCode, int? versionCode = null)
		{
			// A null result for an unknown code clears the detail, so no earlier document stays on
			// screen.
			DocumentDto documentDto = CommunicationsContainer.DokumentDet(documentCode);

			if (documentDto == null)
			{
				dokumentDetail.Document = null;
				return;
			}

			var doc = DocumentBo.CreateFromDto(documentDto, workingUser);

			// A version code that is not among the document's versions is ignored, and the
			// document keeps the selection made by CreateFromDto.
			if (versionCode.HasValue && doc.VersionsList.Any(v => v.Code == versionCode.Value))
				doc.SetSelectedVersion(versionCode.Value);

			dokumentDetail.WorkingUser = workingUser;
			dokumentDetail.Document = doc;
		}

		/// <summary>
		/// Creates a new document record in document system.
		/// </summary>
		/// <param name="directory">
		/// Directory, which places the document in the document system.
		/// </param>
		/// <param name="parentDocumentCode">
		/// Code of the parent document, if there is any. Can be null.
		/// </param>
		public void NewDocument(DirectoryRowDto directory, int? parentDocumentCode = null)
		{
			// Delegates with no reference and no reference table.
			NewDocument(directory, parentDocumentCode, null, null);
		}

		/// <summary>
		/// Creates a new document record in document system.
		/// </summary>
		/// <param name="directory">
		/// Directory, which places the document in the document system.
		/// </param>
		/// <param name="parentDocumentCode">
		/// Code of the parent document, if there is any. Can be null.
		/// </param>
		/// <param name="referenceCode">
		/// The code of the reference to this document. Can be null, if there is not one.
		/// </param>
		/// <param name="referenceTableCode">
		/// The code of the reference table of the reference.
		/// This parameter have to be set, when the referenceCode is set.
		/// Can be null, if there is not one.
		/// </param>
		public void NewDocument(DirectoryRowDto directory, int? parentDocumentCode, int? referenceCode, int? referenceTableCode)
		{
			// Rights are checked before the file dialog opens, so a user without insert rights
			// never sees it and no event is raised.
			if (!RightsHelper.CanInsertDocument(directory))
				return;

			// selectFiles returns null when the dialog is cancelled, which ends the method
			// quietly.
			var selectedFiles = selectFiles();

			if (selectedFiles == null || selectedFiles.Count == 0)
				return;

			// One file opens a new unsaved document in the detail for editing. Several files go
			// through the naming dialog and are saved in a batch.
			if (selectedFiles.Count == 1)
				newSingleDocument(selectedFiles[0], directory, parentDocumentCode, referenceCode, referenceTableCode);
			else
				newMultipleDocuments(selectedFiles, directory, parentDocumentCode, referenceCode, referenceTableCode);
		}

		/// <summary>
		/// Creates a new document record in local-state with connect reference to reference.
		/// </summary>
		/// <param name="fileInfo">Source document file information.</param>
		/// <param name="directory">Location of a new document in document system.</param>
		/// <param name="referenceCode">Id of reference (record from other system)</param>
		/// <param name="referenceTable">Table of reference (reference to source table from other system)</param>
		/// <returns>Created document</returns>
		public DocumentBo NewDocument(FileInfo fileInfo, DirectoryRowDto directory, int? referenceCode, string referenceTable)
		{
			// A null fileInfo returns null without touching any state.
			DocumentBo document = null;
			if (fileInfo != null)
			{
				fileToUpload = fileInfo;
				// Single throws when no table, or more than one, matches the name ignoring case,
				// and it needs the shared table list loaded as the int constructor ensures.
				var referenceTableCode = Helper.AldemexTables.Single(t => t.Name.Equals(referenceTable, StringComparison.InvariantCultureIgnoreCase)).Code;
				// Cleared so that a document left over from an earlier call is never returned.
				dragDropDokumentWF = null;
				newSingleDocument(fileInfo, directory, null, referenceCode, referenceTableCode);
				// newSingleDocument stores the new document in dragDropDokumentWF only when no
				// detail control is attached. With a detail control, document stays null here. It
				// also stays null when the insert right is missing, because newSingleDocument then
				// returns early; null is then returned.
				document = dragDropDokumentWF;
				//nastavení prvotni verze 
				if (document != null)
					((List<VersionBo>)document.VersionsList)[0].Version = "1";
			}

			// The returned document is not saved yet; SaveDocument with the same file must follow
			// to upload it.
			return document;
		}

		/// <summary>
		/// Creates a new document version.
		/// </summary>
		/// <param name="document">Document entry.</param>
		public void NewDocumentVersion(DocumentRowDto document)
		{
			// The rights check comes first, so no file dialog appears without the right.
			if (!RightsHelper.CanInsertNewVersion(document))
				return;

			// selectFile returns null on cancel.
			FileInfo selectedFile = selectFile();
			if (selectedFile == null)
				return;

			NewDocumentVersion(selectedFile, document);
		}

		/// <summary>
		/// Creates a new document version.
		/// </summary>
		/// <param name="document">Document entry.</param>
		/// <param name="fileInfo">File (document) to upload.</param>
		public void NewDocumentVersion(FileInfo fileInfo, DocumentRowDto document)
		{
			if (!RightsHelper.CanInsertNewVersion(document))
				return;

			// Stored so that a later SaveDocument uploads this file as the new version's content.
			fileToUpload = fileInfo;
			// Hashes the whole file synchronously; name, length and hash describe the new version.
			var fi = getFileInformations(fileToUpload);

			// With nothing in the detail, the document is loaded from the server and the version
			// is added to it. Otherwise the version is added to the document already in the
			// detail.
			if (dokumentDetail.Document == null)
			{
				DocumentDto documentDto = CommunicationsContainer.DokumentDet(document.Code);

				if (documentDto == null)
					return;

				// Listeners hear of the new version before the detail's document is replaced.
				onNewSingleDocumentCreated();
				var doc = DocumentBo.CreateFromDto(documentDto, workingUser);
				// CreateNewVersion returns the new version's code. Selecting it makes saveDocument
				// see a New selected version, which routes the save through the file upload.
				var newVersionCode = doc.CreateNewVersion(fi);
				doc.SetSelectedVersion(newVersionCode);
				dokumentDetail.WorkingUser = workingUser;
				dokumentDetail.Document = doc;
			}
			else
			{
				var versionCode = dokumentDetail.Document.CreateNewVersion(fi);
				dokumentDetail.Document.SetSelectedVersion(versionCode);
			}
		}

		/// <summary>
		/// Creates a new document version.
		/// </summary>
		/// <param name="documentBo">Document entry.</param>
		/// <param name="fileInfo">FileInformation (document) to upload.</param>
		public void NewDocumentVersion(FileInfo fileInfo, DocumentBo documentBo)
		{
			// Neither rights nor saving happen here; the caller must later call SaveDocument,
			// which uploads the stored fileToUpload.
			fileToUpload = fileInfo;
			var fi = getFileInformations(fileToUpload);
			int newDocumentVersionCode = documentBo.CreateNewVersion(fi);
			documentBo.SetSelectedVersion(newDocumentVersionCode);
		}

		/// <summary>
		/// Checks whether the document has been changed.
		/// If so, it saves the document.
		/// </summary>
		/// <param name="document">Document entry.</param>
		/// <param name="directory">Selected directory.</param>
		public void SaveDocumentIfNeeded(DocumentBo document, DirectoryRowDto directory,
			PostSaveAction postSaveAction, object postSaveActionData = null)
		{
			// A null document is reported as not triggered, with -1 for both codes.
			if (document == null)
			{
				onDocumentSaved(false, false, -1, -1, DocumentSaveType.Update, postSaveAction, postSaveActionData);
				return;
			}

			// Documents in the New state are reported as inserts, all others as updates.
			DocumentSaveType saveType = document.State == ObjectState.New ? DocumentSaveType.Insert : DocumentSaveType.Update;

			// Unchanged documents are reported as not triggered, with their current codes.
			if (!document.GetIsChanged())
			{
				onDocumentSaved(false, false, document.Code, document.SelectedVersion.Code, saveType, postSaveAction, postSaveActionData);
				return;
			}

			// Yes runs the full save and No reports that nothing was triggered. Any other result
			// is reported as triggered and cancelled, so the caller can stay where it is.
			switch (MessageBox.Show("Data byla změněna. Uložit?", "Aspe", MessageBoxButton.YesNo))
			{
				case MessageBoxResult.Yes:
					saveDocument(document, directory, fileToUpload, saveType, postSaveAction, postSaveActionData);
					break;
				case MessageBoxResult.No:
					onDocumentSaved(false, false, document.Code, document.SelectedVersion.Code, saveType, postSaveAction, postSaveActionData);
					break;
				default:
					onDocumentSaved(true, true, document.Code, document.SelectedVersion.Code, saveType, postSaveAction, postSaveActionData);
					break;
			}
		}

		/// <summary>
		/// Completes transaction and saves document into the document system.
		/// </summary>
		/// <param name="document">Document entry.</param>
		/// <param name="directory">Selected directory.</param>
		public void SaveDocument(DocumentBo document, DirectoryRowDto directory)
		{
			// The file uploaded is whatever fileToUpload holds from an earlier NewDocument or
			// NewDocumentVersion call on this instance.
			saveDocument(document, directory, fileToUpload, document.State == ObjectState.New ? DocumentSaveType.Insert : DocumentSaveType.Update,
				PostSaveAction.Unspecified, null);
		}

		/// <summary>
		/// Completes transaction and saves document into the document system.
		/// </summary>
		/// <param name="document">Document entry.</param>
		/// <param name="directory">Selected directory.</param>
		/// <param name="fileInfo">Source document file information.</param>
		public void SaveDocument(DocumentBo document, DirectoryRowDto directory, FileInfo fileInfo)
		{
			// A null directory is replaced by the directory with code 0, or by null if the list
			// has none; elsewhere in this class code 0 is stored as a null DirectoryCode.
			if (directory == null)
				directory = CommunicationsContainer.DirectoriesLst().Items.SingleOrDefault(X => X.Code == 0);

			this.fileToUpload = fileInfo;
			saveDocument(document, directory, fileToUpload, document.State == ObjectState.New ? DocumentSaveType.Insert : DocumentSaveType.Update,
				PostSaveAction.Unspecified, null);
		}

		/// <summary>
		/// Removes document from document sytem.
		/// </summary>
		/// <param name="document">Document entry.</param>
		public void DeleteDocument(DocumentRowDto document)
		{
			if (!RightsHelper.CanDeleteDocument(document))
				return;

			// Declining is reported as an untriggered Delete carrying the actual version code.
			if (MessageBox.Show("Opravdu chcete dokument odstranit?", "Aspe", MessageBoxButton.YesNo) == MessageBoxResult.No)
			{
				onDocumentSaved(false, false, document.Code, document.ActualVersionCode, DocumentSaveType.Delete, PostSaveAction.Unspecified, null);
				return;
			}

			// The row is reloaded as a full DTO because marking deleted and saving both work on a
			// DocumentBo.
			DocumentDto documentDto = CommunicationsContainer.DokumentDet(document.Code);
			if (documentDto == null)
				return;

			var doc = DocumentBo.CreateFromDto(documentDto, workingUser);
			doc.SetDeleted();
			// No directory is passed; saveDocument uses the directory only for documents in the
			// New state.
			saveDocument(doc, null, fileToUpload, DocumentSaveType.Delete, PostSaveAction.Unspecified, null);
		}

		/// <summary>
		/// Moves document into the other directory.
		/// </summary>
		/// <param name="document">Document entry.</param>
		/// <param name="directory">Selected directory.</param>
		public void MoveDocument(DocumentRowDto document, DirectoryRowDto directory)
		{
			// Dropping into the current directory does nothing and raises no event.
			if (document.DirectoryCode == directory.Code)
				return;

			// Both cut rights on the document and paste rights on the target directory are
			// required.
			if (!RightsHelper.CanCutDocument(document))
				return;

			if (!RightsHelper.CanPasteDocument(directory))
				return;

			DocumentDto documentDto = CommunicationsContainer.DokumentDet(document.Code);
			if (documentDto == null)
				return;

			var d = DocumentBo.CreateFromDto(documentDto, workingUser);
			// Directory code 0 becomes a null DirectoryCode, for example a move to code 0 stores
			// null and a move to code 12 stores 12.
			d.DirectoryCode = directory.Code != 0 ? directory.Code : (int?)null;
			saveDocument(d, directory, fileToUpload, DocumentSaveType.Move, PostSaveAction.Unspecified, null);
		}

		/// <summary>
		/// Switches the favourite state of a document.
		/// </summary>
		/// <param name="documentCode">Code of the document.</param>
		public void SwitchDocumentFavorite(int documentCode)
		{
			// Unknown codes end the method without changing anything.
			DocumentDto documentDto = CommunicationsContainer.DokumentDet(documentCode);
			if (documentDto == null)
				return;

			var document = DocumentBo.CreateFromDto(documentDto, workingUser);
			SwitchDocumentFavorite(document);
		}

		/// <summary>
		/// Toggles by searching the whole favourites list for this document. With no entry, a New
		/// favourite for the working user is built; an existing entry is marked Deleted.
		/// SingleOrDefault throws if two favourites point to the same document. The local flag and
		/// the detail button flip only on Success, which needs a detail control.
		/// </summary>
		public void SwitchDocumentFavorite(DocumentBo document)
		{
			FavoriteDto favoriteDto = CommunicationsContainer.FavoritesLst().Items.SingleOrDefault(i => i.Document.Code == document.Code);
			if (favoriteDto == null)
				favoriteDto = new FavoriteDto(-1, ObjectState.New, string.Empty)
				{
					Document = new DocumentRowDto(document.Code, ObjectState.Unchanged, string.Empty)
					{
						Created = document.Created,
						ActualVersionCreated = document.VersionsList.Single(v => v.IsActual).Created,
					},
					UserCode = workingUser.Code,
				};
			else
				favoriteDto.State = ObjectState.Deleted;

			if (CommunicationsContainer.FavoritSave(favoriteDto).Result == SaveResult.Success)
			{
				document.IsFavorite = !document.IsFavorite;
				dokumentDetail.SetBtnFavoriteStyle(document.IsFavorite);
			}
		}

		/// <summary>
		/// Opens window to edit document rights.
		/// </summary>
		/// <param name="document">Document entry.</param>
		public void EditDocumentRights(DocumentRowDto document)
		{
			// The rights check happens before the document is loaded, so a denied user causes no
			// server call.
			if (!RightsHelper.CanEditDocumentProperties(document))
				return;

			DocumentDto documentDto = CommunicationsContainer.DokumentDet(document.Code);
			if (documentDto == null)
				return;

			var doc = DocumentBo.CreateFromDto(documentDto, workingUser);
			// The properties window opens only after loading succeeded.
			editDocumentRights(doc);
		}

		/// <summary>
		/// Sauves the selected version file into desired location.
		/// </summary>
		/// <param name="document">Document entry.</param>
		public void DownloadActualVersionFile(DocumentRowDto document, bool doTempu)
		{
			// Denied rights end the method before any server call.
			if (!RightsHelper.CanDownloadFile(document))
				return;

			DocumentDto documentDto = CommunicationsContainer.DokumentDet(document.Code);
			if (documentDto == null)
				return;


			var doc = DocumentBo.CreateFromDto(documentDto, workingUser);
			// Downloads the version that is selected right after loading, since no version is
			// chosen here.
			DownloadFile(doc.SelectedVersion, doTempu);
		}

		/// <summary>
		/// Saves the selected version file into the temporary location and
		/// automacically opens it in associate program.
		/// </summary>
		/// <param name="version">Version entry.</param>
		public void DownloadFile(VersionBo version, bool doTempu)
		{
			// The extension is lower-cased for both default extension and filter, for example
			// "PDF" gives ".pdf" and a first filter of "<description>|*.pdf".
			saveFileDialog.DefaultExt = string.Format(".{0}", version.Extension.Extension.ToLower());
			saveFileDialog.Filter = string.Format("{0}|*.{1}|Všechny soubory|*.*", version.Extension.Description, version.Extension.Extension.ToLower());
			saveFileDialog.FilterIndex = 1;
			// Proposes the source file name in the dialog.
			saveFileDialog.FileName = version.SourceFileName;

			// When doTempu is false the dialog is skipped and the file goes to the system temp
			// folder under its source name. When it is true the user picks the location, and
			// cancelling ends the method before any file is created.
			if (!doTempu)
			{
				saveFileDialog.FileName = Path.Combine(Path.GetTempPath(), Path.GetFileName(version.SourceFileName));
			}
			else if (saveFileDialog.ShowDialog() != System.Windows.Forms.DialogResult.OK)
			{
				return;
			}
			// OpenFile creates or overwrites the file at FileName; the provider writes the
			// downloaded chunks into this stream.
			System.IO.Stream myStream = saveFileDialog.OpenFile();

			// The provider gets the version's stored file name, storage path, size and hash
			// together with the target stream.
			fdProvider = new FileDownloadProvider(
					version.DestinationFile,
					version.DestinationPath,
					version.FileSize,
					version.Hash,
					myStream);
			try
			{
				// SetNext(null) yields the first chunk request; client_FileDownloadCompleted then
				// fetches the rest recursively until the last chunk.
				var res = CommunicationsContainer.FileDownload(fdProvider.SetNext(null));

				// With isPreview false the provider is disposed on the last chunk, before the file
				// is started below. A failed chunk result throws a plain Exception there, which
				// the handlers of this method do not catch.
				client_FileDownloadCompleted(res, false);

				try
				{
					// Starts the downloaded file with its associated program. A Win32Exception,
					// such as no program for the extension, shows a message instead.
					var process = new Process
					{
						StartInfo = { FileName = saveFileDialog.FileName }
					};
					process.Start();

				}
				catch (System.ComponentModel.Win32Exception)
				{
					// Both messages say the file cannot be opened; the second also names the path
					// where the file is kept.
					if (!doTempu)
						MessageBox.Show("Soubor " + version.SourceFileName + " nelze otevřít.");
					else
						MessageBox.Show("Soubor " + version.SourceFileName + " nelze otevřít. Soubor bude uložen do \n" + saveFileDialog.FileName);
				}

			}
			catch (System.ServiceModel.EndpointNotFoundException)
			{
				// A connection failure stops the download with the endpoint message.
				MessageBox.Show(DokumentyStrings.strEndpointNotFoundException, "Aspe");
			}
			catch (InvalidOperationException)
			{
				MessageBox.Show(DokumentyStrings.strEndpointNotFoundException, "Aspe");
			}
		}
		/// <summary>
		/// Downloads a version into the temp folder under its source file name and returns the open
		/// FileStream to the caller. client_FileDownloadCompleted skips disposing the provider for
		/// previews, and the caller takes over the stream. An IOException while opening or writing
		/// returns null after a message.
		/// </summary>
		public FileStream DocumentPreview(VersionBo version)
		{
			FileStream fs = null;
			this.saveFileDialog.FileName = Path.Combine(Path.GetTempPath(), Path.GetFileName(version.SourceFileName));
			try
			{
				System.IO.Stream myStream = this.saveFileDialog.OpenFile();
				this.fdProvider = new FileDownloadProvider(version.DestinationFile, version.DestinationPath, version.FileSize, version.Hash, myStream);
				try
				{
					var res = CommunicationsContainer.FileDownload(this.fdProvider.SetNext(null));

					this.client_FileDownloadCompleted(res, true);
				}
				catch (System.ServiceModel.EndpointNotFoundException)
				{
					MessageBox.Show(DokumentyStrings.strEndpointNotFoundException, DokumentyStrings.Aldemex);
				}
				catch (InvalidOperationException)
				{
					MessageBox.Show(DokumentyStrings.strEndpointNotFoundException, DokumentyStrings.Aldemex);
				}
				finally
				{
					// The finally block keeps the stream even after a connection error, in which
					// case it may hold only part of the file.
					fs = myStream as FileStream;
				}
			}

			catch (IOException)
			{
				System.Windows.MessageBox.Show(DokumentyStrings.strPreviewError, DokumentyStrings.Aldemex);
				fs = null;
			}
			return fs;

		}

		/// <summary>
		/// Loads the full document for a code, without a rights check.
		/// </summary>
		public DocumentBo GetDocumentBoForPreviw(int k_doc)
		{
			return DocumentBo.CreateFromDto(CommunicationsContainer.DokumentDet(k_doc), workingUser);
		}

		/// <summary>
		/// Creates a new documents from dropped files in the document system.
		/// </summary>
		/// <param name="droppedFiles">List of dropped files.</param>
		/// <param name="currentDirectory">Direcotry where documents will be saved.</param>
		public void DropFiles(List<FileInfo> droppedFiles, DirectoryRowDto currentDirectory)
		{
			// Delegates with no reference and no reference table.
			DropFiles(droppedFiles, currentDirectory, null, null);
		}

		/// <summary>
		/// Creates a new documents from dropped files in the document system.
		/// </summary>
		/// <param name="droppedFiles">List of dropped files.</param>
		/// <param name="currentDirectory">Direcotry where documents will be saved.</param>
		/// <param name="referenceCode">
		/// The code of the reference to this document. Can be null, if there is not one.
		/// </param>
		/// <param name="referenceTableCode">
		/// The code of the reference table of the reference.
		/// This parameter have to be set, when the referenceCode is set.
		/// Can be null, if there is not one.
		/// </param>
		public void DropFiles(List<FileInfo> droppedFiles, DirectoryRowDto currentDirectory,
			int? referenceCode, int? referenceTableCode)
		{
			// Without a directory the user picks one in VyberAdresare. Files are processed only
			// from its Closed handler, once confirmed with a directory chosen, so this method
			// returns before anything is created.
			if (currentDirectory == null)
			{
				VyberAdresare childWindow = new VyberAdresare(workingUser);
				childWindow.Closed += (sender, args) =>
				{
					if (childWindow.getDialogResult && childWindow.SelectedDirectory != null)
					{
						newDocumentsFromFiles(droppedFiles, childWindow.SelectedDirectory, referenceCode, referenceTableCode);
					}
				};
				childWindow.Show();
			}
			else
			{
				newDocumentsFromFiles(droppedFiles, currentDirectory, referenceCode, referenceTableCode);
			}
		}

		/// <summary>
		/// Creates a new documents from dropped files in the selected directory.
		/// </summary>
		/// <param name="droppedFiles">List of dropped files.</param>
		/// <param name="document">Document into which files have been dropped.</param>
		/// <param name="currentDirectory">Direcotry where documents will be saved.</param>
		public void DropFilesOnDocument(List<FileInfo> droppedFiles, DocumentRowDto document, DirectoryRowDto currentDirectory)
		{
			// Delegates with no reference and no reference table.
			DropFilesOnDocument(droppedFiles, document, currentDirectory, null, null);
		}

		/// <summary>
		/// Creates a new documents from dropped files in the selected directory.
		/// </summary>
		/// <param name="droppedFiles">List of dropped files.</param>
		/// <param name="document">Document into which files have been dropped.</param>
		/// <param name="currentDirectory">Direcotry where documents will be saved.</param>
		/// <param name="referenceCode">
		/// The code of the reference to this document. Can be null, if there is not one.
		/// </param>
		/// <param name="referenceTableCode">
		/// The code of the reference table of the reference.
		/// This parameter have to be set, when the referenceCode is set.
		/// Can be null, if there is not one.
		/// </param>
		public void DropFilesOnDocument(List<FileInfo> droppedFiles, DocumentRowDto document, DirectoryRowDto currentDirectory,
			int? referenceCode, int? referenceTableCode)
		{
			// Same deferred directory choice as DropFiles; a cancelled picker ends the drop
			// without any event.
			if (currentDirectory == null)
			{
				VyberAdresare childWindow = new VyberAdresare(workingUser);
				childWindow.Closed += (sender, args) =>
				{
					if (childWindow.getDialogResult && childWindow.SelectedDirectory != null)
					{
						dropFilesOnDocument(droppedFiles, document, childWindow.SelectedDirectory, referenceCode, referenceTableCode);
					}
				};
				childWindow.Show();
			}
			else
			{
				dropFilesOnDocument(droppedFiles, document, currentDirectory, referenceCode, referenceTableCode);
			}
		}

		#endregion


		#region private methods

		/// <summary>
		/// Drives a chunked download. Each successful result goes to fdProvider.SetNext to get the
		/// next request, which is sent and handled by a recursive call, so a file of n chunks nests
		/// n calls. A non-success result disposes the provider and throws, with the server's
		/// internal error text for UnspecifiedInternalError and the enum name for any other
		/// failure.
		/// </summary>
		void client_FileDownloadCompleted(FileDownloadResult res, bool isPreview)
		{
			if (res.Result == DownloadResult.Success)
			{
				var result = res;
				// SetNext receives the result before LastChunk is tested, so the final chunk is
				// handed to the provider too.
				var req = fdProvider.SetNext(result);

				if (result.LastChunk)
				{
					// Previews keep the provider undisposed so the stream returned by
					// DocumentPreview stays with the caller.
					if (!isPreview)
						fdProvider.Dispose();
					return;
				}
				try
				{
					var res1 = CommunicationsContainer.FileDownload(req);

					client_FileDownloadCompleted(res1, isPreview);
				}
				catch (System.ServiceModel.EndpointNotFoundException)
				{
					MessageBox.Show(DokumentyStrings.strEndpointNotFoundException, "Aspe");
				}
				catch (InvalidOperationException)
				{
					MessageBox.Show(DokumentyStrings.strEndpointNotFoundException, "Aspe");
				}
			}
			else
			{
				fdProvider.Dispose();
				throw new Exception(res.Result == DownloadResult.UnspecifiedInternalError ? res.InternalError : res.Result.ToString());
			}
		}

		/// <summary>
		/// Saves the document record after any upload has finished and maps the server answer to
		/// DocumentSaved. Plain success is triggered and not cancelled. A duplicate first
		/// underlying record, duplicate document or failure shows a message and is reported as
		/// triggered and cancelled. Other result values raise no event.
		/// </summary>
		void saveDocumentData(DocumentBo document, DocumentSaveType saveType,
			PostSaveAction postSaveAction, object postSaveActionData)
		{
			SaveResultDto result = CommunicationsContainer.DokumentSave(document.GetDto());
			// On success with underlying results, the server's code replaces the local one, for
			// example a local version code of -1 becomes the server's 57.
			int versionCode = getVersionCode(result, document.SelectedVersion.Code);

			switch (result.Result)
			{
				case SaveResult.Success:
					if (result.UnderlyingRecordsSaveResults.Count > 0 &&
							result.UnderlyingRecordsSaveResults[0].Result == SaveResult.RecordDuplicity)
					{
						// Single throws unless exactly one version of the document has the code
						// reported as duplicate.
						savingDuplicateVersion(document.VersionsList.Single(v => v.Code == result.UnderlyingRecordsSaveResults[0].Code));
						onDocumentSaved(true, true, result.Code, versionCode, saveType, postSaveAction, postSaveActionData);
					}
					else
						onDocumentSaved(true, false, result.Code, versionCode, saveType, postSaveAction, postSaveActionData);
					break;
				case SaveResult.RecordDuplicity:
					savingDuplicateDocument(document);
					onDocumentSaved(true, true, result.Code, versionCode, saveType, postSaveAction, postSaveActionData);
					break;
				case SaveResult.Fail:
					// The internal error text is appended to the log before the user sees the
					// message.
					saveErrorToLog(result.InternalError);
					errorSavingDocument(document);
					onDocumentSaved(true, true, result.Code, versionCode, saveType, postSaveAction, postSaveActionData);
					break;
			}
		}

		/// <summary>
		/// Saves one document of a batch with the same result mapping, except that plain success
		/// moves on to the next index instead of raising DocumentSaved. A duplicate or failure
		/// raises a cancelled DocumentSaved and ends the batch, leaving later files unsaved.
		/// </summary>
		void saveDocumentData(DocumentBo document, List<NewDocumentInfo> newDocsInfo, List<FileInfo> fileInfos,
			int directoryCode, int index, DocumentSaveType saveType, int? referenceCode, int? referenceTableCode)
		{
			SaveResultDto result = CommunicationsContainer.DokumentSave(document.GetDto());
			int versionCode = getVersionCode(result, document.SelectedVersion.Code);

			switch (result.Result)
			{
				case SaveResult.Success:
					if (result.UnderlyingRecordsSaveResults.Count > 0 &&
							result.UnderlyingRecordsSaveResults[0].Result == SaveResult.RecordDuplicity)
					{
						savingDuplicateVersion(document.VersionsList.Single(v => v.Code == result.UnderlyingRecordsSaveResults[0].Code));
						onDocumentSaved(true, true, result.Code, versionCode, saveType, PostSaveAction.Unspecified, null);
					}
					else
					{
						// The incremented index is passed to saveNextDocument, which either
						// uploads that entry or finishes the batch.
						index++;
						saveNextDocument(newDocsInfo, fileInfos, directoryCode, index, saveType, referenceCode, referenceTableCode);
					}
					break;
				case SaveResult.RecordDuplicity:
					savingDuplicateDocument(document);
					onDocumentSaved(true, true, result.Code, versionCode, saveType, PostSaveAction.Unspecified, null);
					break;
				case SaveResult.Fail:
					saveErrorToLog(result.InternalError);
					errorSavingDocument(document);
					onDocumentSaved(true, true, result.Code, versionCode, saveType, PostSaveAction.Unspecified, null);
					break;
			}
		}

		/// <summary>
		/// Compares each proposed name, case-insensitively via ToUpper, with documents already in
		/// the target directory. A clash marks the entry InConflict and searches the first free
		/// "name (i)"; for example "Report" with "Report" and "Report (1)" present gets "Report
		/// (2)".
		/// </summary>
		void checkNewDocumentsForDuplicity(List<NewDocumentInfo> newDocsInfo, List<FileInfo> fileInfos, int directoryCode, DocumentSaveType saveType,
			int? referenceCode, int? referenceTableCode)
		{
			var docs = CommunicationsContainer.DirectoryContentGet(directoryCode).Documents;
			if (docs.Count > 0)
			{
				foreach (NewDocumentInfo docInfo in newDocsInfo)
				{
					if (docs.Any(d => d.Name.ToUpper().Equals(docInfo.DocumentName.ToUpper())))
					{
						docInfo.InConflict = true;
						int i = 1;
						// The loop ends because the directory holds finitely many names, so some
						// counter value is always free.
						while (true)
						{
							string safeName = string.Format("{0} ({1})", docInfo.DocumentName, i);
							if (!docs.Any(d => d.Name.ToUpper().Equals(safeName.ToUpper())))
							{
								docInfo.SafeDocumentName = safeName;
								break;
							}
							i++;
						}
					}
				}
			}

			// Any conflict hands the list to the user for resolution. Otherwise saving starts
			// directly at index 0.
			if (newDocsInfo.Any(di => di.InConflict))
				resolveNewDocumentsConflits(newDocsInfo, fileInfos, directoryCode, saveType, referenceCode, referenceTableCode);
			else
				saveNextDocument(newDocsInfo, fileInfos, directoryCode, 0, saveType, referenceCode, referenceTableCode);
		}

		/// <summary>
		/// The duplicate-name dialog works on the entries. After OK, entries still InConflict are
		/// dropped and the rest are saved from index 0. Closing without OK ends the batch with no
		/// event.
		/// </summary>
		void resolveNewDocumentsConflits(List<NewDocumentInfo> newDocsInfo, List<FileInfo> fileInfos, int directoryCode, DocumentSaveType saveType,
			int? referenceCode, int? referenceTableCode)
		{
			var duplicityWindow = new DuplicitniNazevDokumentu(newDocsInfo);
			duplicityWindow.Closed += (s, e) =>
			{
				if (duplicityWindow.getDialogResult)
					saveNextDocument(duplicityWindow.NewDocsInfo.Where(di => !di.InConflict).ToList(),
						fileInfos, directoryCode, 0, saveType, referenceCode, referenceTableCode);
			};
			duplicityWindow.Show();
		}

		/// <summary>
		/// One step of the batch chain: an index past the end raises MultipleDocumentSaveCompleted,
		/// which for an empty list happens at once, and any other index starts that entry's upload.
		/// </summary>
		void saveNextDocument(List<NewDocumentInfo> newDocsInfo, List<FileInfo> fileInfos, int directoryCode, int index, DocumentSaveType saveType,
			int? referenceCode, int? referenceTableCode)
		{
			if (index >= newDocsInfo.Count)
			{
				onMultipleDocumentSaveCompleted();
				return;
			}

			uploadFile(newDocsInfo, fileInfos, directoryCode, index, saveType, referenceCode, referenceTableCode);
		}

		/// <summary>
		/// Common save path for single documents. Null documents or missing rights are reported
		/// untriggered with -1 codes, and unchanged documents untriggered with their own codes.
		/// Invalid data shows the errors and is reported triggered and cancelled. A New selected
		/// version uploads the file before the record is saved; any other version saves the record
		/// only.
		/// </summary>
		void saveDocument(DocumentBo document, DirectoryRowDto directory, FileInfo fileInfo, DocumentSaveType saveType,
			PostSaveAction postSaveAction, object postSaveActionData)
		{
			if (document == null ||
				(document.State == ObjectState.New && !RightsHelper.CanInsertDocument(directory)) ||
				(document.State != ObjectState.New && !RightsHelper.CanEditDocument(document)))
			{
				onDocumentSaved(false, false, -1, -1, saveType, postSaveAction, postSaveActionData);
				return;
			}

			if (!document.GetIsChanged())
			{
				onDocumentSaved(false, false, document.Code, document.SelectedVersion.Code, saveType, postSaveAction, postSaveActionData);
				return;
			}

			if (document.Validate())
			{
				if (document.SelectedVersion.State == ObjectState.New)
				{
					// A new version without a file throws to the caller instead of being reported
					// through DocumentSaved.
					if (fileInfo == null)
						throw new ArgumentNullException("fileInfo");
					uploadFile(document, fileInfo, saveType, postSaveAction, postSaveActionData);
				}
				else
					saveDocumentData(document, saveType, postSaveAction, postSaveActionData);
			}
			else
			{
				MessageBox.Show(string.Format("Dokument nelze uložit. Zkontrolujte správnost dat.\n{0}",
					document.GetErrorsString()), "Aspe", MessageBoxButton.OK);
				onDocumentSaved(true, true, document.Code, document.SelectedVersion.Code, saveType, postSaveAction, postSaveActionData);
			}
		}

		/// <summary>
		/// The document name and a line break are formatted into the resource message.
		/// </summary>
		void errorSavingDocument(DocumentBo document)
		{
			MessageBox.Show(String.Format(DokumentyStrings.strDocument_ErrorSavingMessage,
				document.Name, Environment.NewLine),
				DokumentyStrings.strDocument_ErrorSavingHeader, MessageBoxButton.OK);
		}

		/// <summary>
		/// Appends the error as one line, creating the log file if it does not exist.
		/// </summary>
		void saveErrorToLog(string error)
		{
			using (StreamWriter sw = new StreamWriter(AspeSdilene.Tools.CestaProUkladaniLogu + log, true))
			{
				sw.WriteLine(error);
				sw.Close();
			}
		}

		/// <summary>
		/// The document name and a line break are formatted into the resource message.
		/// </summary>
		void savingDuplicateDocument(DocumentBo document)
		{
			MessageBox.Show(String.Format(DokumentyStrings.strDocument_DuplicateNameMessage,
				document.Name, Environment.NewLine),
				DokumentyStrings.strDocument_DuplicateNameHeader, MessageBoxButton.OK);
		}

		/// <summary>
		/// Shows the version label, not its code, in the message.
		/// </summary>
		void savingDuplicateVersion(VersionBo version)
		{
			MessageBox.Show(String.Format(DokumentyStrings.strDocument_DuplicateVersionMessage,
				version.Version, Environment.NewLine),
				DokumentyStrings.strDocument_DuplicateVersionHeader, MessageBoxButton.OK);
		}

		/// <summary>
		/// Opens the properties window and waits for its Closed event. A confirmed and changed
		/// document, the window's own Document, is saved as a Rights change. Both an unchanged
		/// confirmation and a cancel are reported as untriggered Rights events.
		/// </summary>
		void editDocumentRights(DocumentBo document)
		{
			VlastnostiDokumentu ucVlastnosti = new VlastnostiDokumentu(document);
			ucVlastnosti.ParentWindow.Closed += (s, e) =>
			{
				if (ucVlastnosti.getDialogResult)
				{
					if (ucVlastnosti.Document.GetIsChanged())
						saveDocument(ucVlastnosti.Document, null, fileToUpload, DocumentSaveType.Rights, PostSaveAction.Unspecified, null);
					else
						onDocumentSaved(false, false, document.Code, document.SelectedVersion.Code, DocumentSaveType.Rights,
							PostSaveAction.Unspecified, null);
				}
				else
					onDocumentSaved(false, false, document.Code, document.SelectedVersion.Code, DocumentSaveType.Rights,
						PostSaveAction.Unspecified, null);
			};
			ucVlastnosti.showWindow();
		}
        #region Events raising

        /// <summary>
        /// Returns quietly when there are no subscribers.
        /// </summary>
        private void onNewSingleDocumentCreated()
        {
            if (NewSingleDocumentCreated == null)
                return;

            NewSingleDocumentCreated(this, new EventArgs());
        }

        /// <summary>
        /// Every save outcome of this class ends here, packing the flags, codes, save type and
        /// post-save action into one argument object.
        /// </summary>
        private void onDocumentSaved(bool triggered, bool cancelled, int documentCode, int versionCode, DocumentSaveType saveType,
            PostSaveAction postSaveAction, object postSaveActionData)
        {
            if (_documentSaved == null) return;

            var e = new DocumentSavedEventArgs(triggered, cancelled, documentCode, versionCode, saveType, postSaveAction, postSaveActionData);
            _documentSaved(this, e);
        }


        /// <summary>
        /// Returns quietly when there are no subscribers.
        /// </summary>
        private void onMultipleDocumentSaveCompleted()
        {
            if (MultipleDocumentSaveCompleted == null)
                return;

            MultipleDocumentSaveCompleted(this, new EventArgs());
        }

        #endregion
        #region Static methods

        /// <summary>
        /// Defines window for file choice.
        /// </summary>
        /// <returns>Selected file.</returns>
        static FileInfo selectFile()
        {
            // Single-file dialog with one all-files filter.
            var dialog = new System.Windows.Forms.OpenFileDialog
            {
                Filter = "Všechny soubory|*.*",
                FilterIndex = 1,
                Multiselect = false,
            };

            // Any result other than OK, including cancel, gives null.
            if (dialog.ShowDialog() != System.Windows.Forms.DialogResult.OK)
                return null;

            return new FileInfo(dialog.FileName);
        }

        /// <summary>
        /// Defines window for files choice.
        /// </summary>
        /// <returns>Selected files.</returns>
        static List<FileInfo> selectFiles()
        {
            // Same dialog as selectFile, but allowing several files.
            var dialog = new System.Windows.Forms.OpenFileDialog
            {
                Filter = "Všechny soubory|*.*",
                FilterIndex = 1,
                Multiselect = true,
            };

            var dialogResult = dialog.ShowDialog();
            // FileNames is read before the result is tested; on cancel null is returned anyway.
            var selectedFiles = dialog.FileNames.Select(X => new FileInfo(X)).ToList();

            if (dialogResult != System.Windows.Forms.DialogResult.OK)
                return null;

            return selectedFiles;
        }

        /// <summary>
        /// Gets information about file including hash.
        /// </summary>
        /// <param name="fileInfo">Selected file.</param>
        /// <returns>File information</returns>
        static DmsFileInfo getFileInformations(FileInfo fileInfo)
        {
            Helper.GetFileName(fileInfo.Name);
            byte[] hash = getHash(fileInfo);

            return new DmsFileInfo(fileInfo.Name, fileInfo.Length, hash);
        }

        static byte[] getFileHash(FileInfo file)
        {
            FileStream stream = file.OpenRead();
            SHA256Managed sha256 = new SHA256Managed();
            return sha256.ComputeHash(stream);
        }

        /// <summary>
        /// Computes the SHA-256 hash on a thread-pool task and then blocks on Wait, so the caller
        /// waits just as with a direct call. An exception inside surfaces from Wait as an
        /// AggregateException.
        /// </summary>
        static byte[] getHash(FileInfo file)
        {
            var task = System.Threading.Tasks.Task<byte[]>.Factory.StartNew(() =>
                        {
                            FileStream stream = file.OpenRead();
                            SHA256Managed sha256 = new SHA256Managed();
                            return sha256.ComputeHash(stream);
                        });
            task.Wait();
            return task.Result;
        }

        #endregion

        /// <summary>
        /// Builds the DocumentBo for batch entry index, finds the original file by matching its
        /// name against the entry's SourceFile, opens it and starts the chunk upload. Single throws
        /// if two chosen files share a name, for example the same name in different folders.
        /// </summary>
        void uploadFile(List<NewDocumentInfo> newDocsInfo, List<FileInfo> fileInfos, int directoryCode, int index,
			DocumentSaveType saveType, int? referenceCode, int? referenceTableCode)
		{
			var newDocumentInfo = newDocsInfo[index];
			FileInfo fileInfo = fileInfos.Single(fi => fi.Name.Equals(newDocumentInfo.FileInfo.SourceFile));

			// Directory code 0 becomes a null DirectoryCode, as in newSingleDocument.
			DocumentBo doc = DocumentBo.CreateNew(
				newDocumentInfo.ParentDocumentCode,
				directoryCode != 0 ? directoryCode : (int?)null,
				workingUser,
				newDocumentInfo.FileInfo);

			doc.Name = newDocumentInfo.DocumentName;
			// The version label comes from the naming dialog and is the same for every entry of
			// the batch.
			doc.SelectedVersion.Version = newDocumentInfo.Version;

			// A link is added only when both the reference and its table are given.
			if (referenceCode.HasValue && referenceTableCode.HasValue)
				addLinkToDocument(doc, referenceCode.Value, referenceTableCode.Value);

			byte[] hash = doc.SelectedVersion.Hash;
			FileStream stream = fileInfo.OpenRead();

			// The provider splits the stream into requests and carries the version hash computed
			// earlier.
			fuProvider = new FileUploadProvider(stream, hash);

			var request = fuProvider.GetNext();
			if (request != null)
				uploadFileChunk(doc, newDocsInfo, fileInfos, directoryCode, index,
					request, saveType, referenceCode, referenceTableCode);
		}

		/// <summary>
		/// Sends one chunk of a batch file. On success it asks for the next request, recursing once
		/// per chunk; when none remains the record is saved, which continues the batch. A failed
		/// chunk is reported as cancelled without a message, and a connection exception shows a
		/// message and stops the batch without any event.
		/// </summary>
		void uploadFileChunk(DocumentBo document, List<NewDocumentInfo> newDocsInfo, List<FileInfo> fileInfos, int directoryCode,
			int index, FileUploadRequest request, DocumentSaveType saveType, int? referenceCode, int? referenceTableCode)
		{
			try
			{
				var result = CommunicationsContainer.FileUpload(request);

				if (result.Result == UploadResult.Success)
				{
					var nextRequest = fuProvider.GetNext();

					if (nextRequest == null)
						saveDocumentData(document, newDocsInfo, fileInfos, directoryCode, index, saveType, referenceCode, referenceTableCode);
					else
						uploadFileChunk(document, newDocsInfo, fileInfos, directoryCode, index,
							nextRequest, saveType, referenceCode, referenceTableCode);
				}
				else
				{
					onDocumentSaved(true, true, document.Code, document.SelectedVersion.Code, saveType, PostSaveAction.Unspecified, null);
				}

			}
			catch (System.ServiceModel.EndpointNotFoundException)
			{
				MessageBox.Show(DokumentyStrings.strEndpointNotFoundException, "Aspe");
			}
			catch (InvalidOperationException)
			{
				MessageBox.Show(DokumentyStrings.strEndpointNotFoundException, "Aspe");
			}
		}

		/// <summary>
		/// Starts from a general upload-error line and adds a reason for BadFileHash,
		/// NoTemporaryFile, ServerIsFull or UnspecifiedInternalError, the last with the server's
		/// details. Any other result keeps only the general line.
		/// </summary>
		static void errorUploadingFile(FileUploadResult uploadResult)
		{
			string message = string.Format("Při nahrávání souboru na server došlo k chybě.{0}", Environment.NewLine);
			switch (uploadResult.Result)
			{
				case UploadResult.BadFileHash:
					message += "Nesouhlasí kontrolní součet souboru.";
					break;
				case UploadResult.NoTemporaryFile:
					message += "Nebyl nalezen dočasný soubor na storage serveru.";
					break;
				case UploadResult.ServerIsFull:
					message += "Úložistě souborů je plné.";
					break;
				case UploadResult.UnspecifiedInternalError:
					message += string.Format("Nespecifikovaná chyba.{0}{0}Podrobnosti:{1}", Environment.NewLine, uploadResult.InternalError);
					break;
			}

			MessageBox.Show(message, "Chyba při nahrávání souboru na server", MessageBoxButton.OK);
		}

		/// <summary>
		/// Starts the chunked upload of a single document's new version, using the hash stored on
		/// its selected version.
		/// </summary>
		void uploadFile(DocumentBo document, FileInfo fileInfo, DocumentSaveType saveType,
			PostSaveAction postSaveAction, object postSaveActionData)
		{
			byte[] hash = document.SelectedVersion.Hash;
			FileStream stream = fileInfo.OpenRead();

			fuProvider = new FileUploadProvider(stream, hash);

			var request = fuProvider.GetNext();
			if (request != null)
				uploadFileChunk(document, request, saveType, postSaveAction, postSaveActionData);
		}

		/// <summary>
		/// Sends one chunk and recurses once per chunk until the provider has no further request,
		/// then saves the record. A failed chunk shows the reason and is reported as triggered and
		/// cancelled. Connection exceptions show a message and raise no event.
		/// </summary>
		void uploadFileChunk(DocumentBo document, FileUploadRequest request, DocumentSaveType saveType,
			PostSaveAction postSaveAction, object postSaveActionData)
		{
			try
			{
				FileUploadResult result = CommunicationsContainer.FileUpload(request);

				if (result.Result == UploadResult.Success)
				{
					var nextRequest = fuProvider.GetNext();

					if (nextRequest == null)
						saveDocumentData(document, saveType, postSaveAction, postSaveActionData);
					else
						uploadFileChunk(document, nextRequest, saveType, postSaveAction, postSaveActionData);
				}
				else
				{
					errorUploadingFile(result);
					onDocumentSaved(true, true, document.Code, document.SelectedVersion.Code, saveType, postSaveAction, postSaveActionData);
				}
			}
			catch (System.ServiceModel.EndpointNotFoundException)
			{
				MessageBox.Show(DokumentyStrings.strEndpointNotFoundException, "Aspe");
			}
			catch (InvalidOperationException)
			{
				MessageBox.Show(DokumentyStrings.strEndpointNotFoundException, "Aspe");
			}
		}

		/// <summary>
		/// On success the first underlying record's code is the saved version's code; in every
		/// other case the local code is kept.
		/// </summary>
		static int getVersionCode(SaveResultDto saveResult, int defaultVersionCode)
		{
			if (saveResult.Result == SaveResult.Success && saveResult.UnderlyingRecordsSaveResults.Count > 0)
				return saveResult.UnderlyingRecordsSaveResults[0].Code;

			return defaultVersionCode;
		}

		/// <summary>
		/// Link codes come from Helper.GetNewLinkCode, and the link is stored with the document
		/// when it is saved.
		/// </summary>
		static void addLinkToDocument(DocumentBo document, int referenceCode, int referenceTableCode)
		{
			var link = LinkBo.CreateNew(Helper.GetNewLinkCode(), referenceTableCode, referenceCode);
			document.LinksList.Add(link);
		}

		/// <summary>
		/// Unlike newSingleDocument and newMultipleDocuments, this shows a message when insert
		/// rights are missing.
		/// </summary>
		void newDocumentsFromFiles(List<FileInfo> droppedFiles, DirectoryRowDto directory,
			int? referenceCode, int? referenceTableCode)
		{
			if (!RightsHelper.CanInsertDocument(directory))
			{
				canNotInsertDocumentToDirectory(directory);
				return;
			}

			// One dropped file becomes an editable unsaved document in the detail. More files go
			// through the naming dialog and a batch save.
			if (droppedFiles.Count == 1)
				newSingleDocument(droppedFiles[0], directory, null, referenceCode, referenceTableCode);
			else
				newMultipleDocuments(droppedFiles, directory, null, referenceCode, referenceTableCode);
		}

		/// <summary>
		/// Prepares a new document without saving it. The file is hashed first, listeners are told,
		/// the file is stored for the later upload, and the document goes to the detail control or,
		/// without one, to dragDropDokumentWF.
		/// </summary>
		void newSingleDocument(FileInfo fileInfo, DirectoryRowDto directory, int? parentDocumentCode,
			int? referenceCode, int? referenceTableCode)
		{
			if (!RightsHelper.CanInsertDocument(directory))
				return;

			DmsFileInfo fi = getFileInformations(fileInfo);
			// Raised after hashing, so a hashing exception leaves listeners untold.
			onNewSingleDocumentCreated();

			this.fileToUpload = fileInfo;
			var document = DocumentBo.CreateNew(parentDocumentCode,
				directory.Code != 0 ? directory.Code : (int?)null,
				workingUser, fi);

			if (referenceCode.HasValue && referenceTableCode.HasValue)
				addLinkToDocument(document, referenceCode.Value, referenceTableCode.Value);

			if (dokumentDetail != null)
				dokumentDetail.Document = document;
			else
				dragDropDokumentWF = document;
		}

		/// <summary>
		/// Opens the naming dialog; after OK each file gets a NewDocumentInfo built from the
		/// dialog's naming options and version. The counter starts at CountFrom and rises by one
		/// per file in sorted order, for example CountFrom 1 and three files give 1, 2 and 3. The
		/// list then goes through the duplicate check and the batch save.
		/// </summary>
		void newMultipleDocuments(List<FileInfo> fileInfos, DirectoryRowDto directory, int? parentDocumentCode,
			int? referenceCode, int? referenceTableCode)
		{
			if (!RightsHelper.CanInsertDocument(directory))
				return;

			var docNameWindow = new NazevDokumentu();
			docNameWindow.Closed += (s, e) =>
			{
				if (docNameWindow.getDialogResult)
				{
					int count = docNameWindow.CountFrom;
					List<NewDocumentInfo> di = new List<NewDocumentInfo>();
					// The sort order decides which file receives which counter value.
					List<FileInfo> sortedFiles = docNameWindow.SortBy == DateSortType.Modified ?
						fileInfos.OrderBy(fi => fi.CreationTime).ToList() :
						fileInfos.OrderBy(fi => fi.Name).ToList();
					docNameWindow.InvalidateArrange();
					docNameWindow.InvalidateMeasure();
					foreach (var fileInfo in sortedFiles)
					{
						NewDocumentInfo info = new NewDocumentInfo(getFileInformations(fileInfo), parentDocumentCode);
						info.SetDocumentName(docNameWindow.UseFileName, docNameWindow.Prefix, docNameWindow.Suffix,
							docNameWindow.DocumentName, docNameWindow.CounterSeparator, count);
						info.Version = docNameWindow.Version;
						di.Add(info);
						count++;
					}
					// The unsorted file list is passed on because uploadFile finds each file by
					// name, not by position.
					checkNewDocumentsForDuplicity(di, fileInfos, directory.Code, DocumentSaveType.InsertMultiple, referenceCode, referenceTableCode);
				}
			};
			docNameWindow.Show();
		}

		/// <summary>
		/// A single file dropped on a document lets the user choose between a new version and a new
		/// document. Several files always become new documents.
		/// </summary>
		void dropFilesOnDocument(List<FileInfo> droppedFiles, DocumentRowDto document, DirectoryRowDto directory,
			int? referenceCode, int? referenceTableCode)
		{
			if (droppedFiles.Count == 1)
				selectDropAction(droppedFiles, document, directory, referenceCode, referenceTableCode);
			else
				newDocumentsFromFiles(droppedFiles, directory, referenceCode, referenceTableCode);
		}

		/// <summary>
		/// Builds the choice window in code: a label, two radio buttons with the new-version option
		/// preselected, and Storno and OK buttons in the last row. The buttons are kept apart by
		/// their right margins.
		/// </summary>
		void selectDropAction(List<FileInfo> droppedFiles, DocumentRowDto document, DirectoryRowDto directory,
			int? referenceCode, int? referenceTableCode)
		{
			Window childWindow = new Window
			{
				Title = "Aspe",
				Width = 420,
				Height = 180
			};

			var g = new Grid
			{
				VerticalAlignment = VerticalAlignment.Stretch,
				Margin = new Thickness(0),
			};

			g.RowDefinitions.Add(new RowDefinition { Height = GridLength.Auto });
			g.RowDefinitions.Add(new RowDefinition { Height = GridLength.Auto });
			g.RowDefinitions.Add(new RowDefinition());
			g.RowDefinitions.Add(new RowDefinition { Height = GridLength.Auto });

			Label lblAsi = new Label
			{
				HorizontalAlignment = HorizontalAlignment.Left,
				Margin = new Thickness(16, 16, 4, 8),
				Content = "Založit:",
			};
			g.Children.Add(lblAsi);
			lblAsi.SetValue(Grid.RowProperty, 0);

			RadioButton rbNewDocumentVersion = new RadioButton
			{
				HorizontalAlignment = HorizontalAlignment.Left,
				Margin = new Thickness(16, 0, 4, 0),
				Content = string.Format("novou verzi dokumentu {0}", document.Name),
				IsChecked = true,
			};
			g.Children.Add(rbNewDocumentVersion);
			rbNewDocumentVersion.SetValue(Grid.RowProperty, 1);

			RadioButton rbNewDocument = new RadioButton
			{
				HorizontalAlignment = HorizontalAlignment.Left,
				Margin = new Thickness(16, 8, 4, 8),
				Content = "nový dokument",
			};
			g.Children.Add(rbNewDocument);
			rbNewDocument.SetValue(Grid.RowProperty, 2);

			Button btnStorno = new Button
			{
				Content = "Storno",
				Margin = new Thickness(0, 4, 20, 24),
				HorizontalAlignment = HorizontalAlignment.Right,
				Height = 24,
				Width = 75,
			};
			btnStorno.Click += (s, e) => { childWindow.Close(); };
			g.Children.Add(btnStorno);
			btnStorno.SetValue(Grid.RowProperty, 3);

			Button btnOk = new Button
			{
				Content = "OK",
				Margin = new Thickness(0, 4, 100, 24),
				HorizontalAlignment = HorizontalAlignment.Right,
				Height = 24,
				Width = 75,
			};
			btnOk.Click += (s, e) =>
			{
				// The version route checks rights and explains a refusal. Otherwise it raises
				// NewSingleDocumentCreated and adds the version, and NewDocumentVersion raises
				// that event again when the detail is empty.
				if (rbNewDocumentVersion.IsChecked.HasValue && rbNewDocumentVersion.IsChecked.Value)
				{
					if (!RightsHelper.CanInsertNewVersion(document))
					{
						canNotInsertNewDocumentVersion(document);
					}
					else
					{
						onNewSingleDocumentCreated();
						this.NewDocumentVersion(droppedFiles[0], document);
					}
				}
				else
				{
					newDocumentsFromFiles(droppedFiles, directory, referenceCode, referenceTableCode);
				}
				// The window closes after either choice, and also after a refusal.
				childWindow.Close();
			};
			g.Children.Add(btnOk);
			btnOk.SetValue(Grid.RowProperty, 3);

			childWindow.Content = g;
			childWindow.Show();
		}

		/// <summary>
		/// Names the directory in the refusal message.
		/// </summary>
		static void canNotInsertDocumentToDirectory(DirectoryRowDto directory)
		{
			MessageBox.Show(string.Format("Nemáte oprávnění zakládat nové dokumenty v adresáři {0}.",
				directory.Name), "Aspe", MessageBoxButton.OK);
		}

		/// <summary>
		/// Names the document in the refusal message.
		/// </summary>
		static void canNotInsertNewDocumentVersion(DocumentRowDto document)
		{
			MessageBox.Show(string.Format("Nemáte oprávnění zakládat nové verze dokumentu {0}.",
				document.Name), "Aspe", MessageBoxButton.OK);
		}

		#endregion
	}
}
