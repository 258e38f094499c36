/*
 * Keeps navigation and selection state shared by the whole application in static fields, and
 * answers whether a command is allowed from the flags of a row. RightsHelper reads CanRead,
 * CanWrite, CanDelete or IsAdmin of a directory or document row; for paste, it also asks
 * Selections whether something waits to be pasted. Selections keeps pairs of fields that exclude
 * each other. Setting the selected directory clears the selected document and the reverse, and the
 * same holds for the two paste slots. Search mode and search text are tied together, and the
 * document clipboard keeps at most one entry per Code.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Aldemex.Dms.BusinessLayer.BusinessObjects;
using Aldemex.Dms.Shared.DataTransferObjects;
using Aldemex.Dms.Shared.Enums;

namespace Aldemex.Dms.BusinessLayer.Classes
{
    /// <summary>
    /// Every check returns false for a null row instead of throwing, so callers can pass the
    /// current selection as is.
    /// </summary>
    public static class RightsHelper
    {
        public static bool CanInsertDocument(DirectoryRowDto directory)
        {
            return ((directory != null && directory.CanWrite));
        }

        public static bool CanPasteDocument(DirectoryRowDto directory)
        {
            // Needs both write access to the target directory and a document in the paste slot; a
            // directory in the slot does not count.
            return ((directory != null && directory.CanWrite) && Selections.DocumentForPaste != null);
        }

        public static bool CanCutDocument(DocumentRowDto document)
        {
            return ((document != null && document.CanWrite));
        }

        public static bool CanDeleteDocument(DocumentRowDto document)
        {
            return ((document != null && document.CanDelete));
        }

        public static bool CanInsertNewVersion(DocumentRowDto document)
        {
            return ((document != null && document.CanWrite));
        }

        public static bool CanEditDocument(DocumentRowDto document)
        {
            return ((document != null && document.CanWrite));
        }

        public static bool CanEditDocument(DocumentBo document)
        {
            return ((document != null && document.CanWrite));
        }

        public static bool CanEditDocumentProperties(DocumentRowDto document)
        {
            return ((document != null && document.IsAdmin));
        }

        public static bool CanDownloadFile(DocumentRowDto document)
        {
            return ((document != null && document.CanRead));
        }

        public static bool CanReadDocument(DocumentRowDto document)
        {
            return ((document != null && document.CanRead));
        }


        public static bool CanInsertDirectory(DirectoryRowDto directory)
        {
            return ((directory != null && directory.CanWrite));
        }

        public static bool CanPasteDirectory(DirectoryRowDto directory)
        {
            return ((directory != null && directory.CanWrite) && Selections.DirectoryForPaste != null);
        }

        public static bool CanCutDirectory(DirectoryRowDto directory)
        {
            // Rows with Code 0 or below can never be cut, deleted or renamed, whatever their flags
            // say.
            return ((directory != null && directory.Code > 0 && directory.CanWrite));
        }

        public static bool CanDeleteDirectory(DirectoryRowDto directory)
        {
            return ((directory != null && directory.Code > 0 && directory.CanDelete));
        }

        public static bool CanRenameDirectory(DirectoryRowDto directory)
        {
            return ((directory != null && directory.Code > 0 && directory.CanWrite));
        }

        public static bool CanEditDirectoryProperties(DirectoryRowDto directory)
        {
            return ((directory != null && directory.IsAdmin));
        }
    }

    public static class Selections
    {        
        /// <summary>
        /// Static, so one set of values serves every caller in the application domain until
        /// changed.
        /// </summary>
        private static DirectoryRowDto currentDirectory;
        private static DirectoryRowDto selectedDirectory;
        private static DocumentRowDto selectedDocument;
        private static DirectoryRowDto directoryForPaste;
        private static DocumentRowDto documentForPaste;
        private static int? newDocumentCode;
        private static int? newDirectoryCode;
        private static readonly List<DocumentRowDto> documentClipboard = new List<DocumentRowDto>();
        private static bool isShowingSearchResult;
        private static string searchText;

        public static Boolean ShowExcluded { get; set; }

        public static DirectoryRowDto CurrentDirectory
        {
            get { return currentDirectory; }
            set
            {
                // Moving to a directory leaves search mode but keeps searchText, which is cleared
                // only through IsShowingSearchResult.
                isShowingSearchResult = false;
                currentDirectory = value;
            }
        }

        public static DirectoryRowDto SelectedDirectory
        {
            get { return selectedDirectory; }
            set
            {
                // Only one of directory and document can be selected; assigning either clears the
                // other, even when the new value is null.
                selectedDocument = null;
                selectedDirectory = value;
            }
        }

        public static DocumentRowDto SelectedDocument
        {
            get { return selectedDocument; }
            set
            {
                selectedDirectory = null;
                selectedDocument = value;
            }
        }

        public static DirectoryRowDto DirectoryForPaste
        {
            get { return directoryForPaste; }
            set
            {
                // The paste slots exclude each other the same way, so IsSomethingForPaste sees at
                // most one of them.
                documentForPaste = null;
                directoryForPaste = value;
            }
        }

        public static DocumentRowDto DocumentForPaste
        {
            get { return documentForPaste; }
            set
            {
                directoryForPaste = null;
                documentForPaste = value;
            }
        }

        public static int? NewDocumentCode
        {
            get { return newDocumentCode; }
            set { newDocumentCode = value; }
        }

        public static int? NewDirectoryCode
        {
            get { return newDirectoryCode; }
            set { newDirectoryCode = value; }
        }
        
        public static string SearchText
        {
            get { return searchText; }
            set 
            { 
                searchText = value;
                // A non-empty text turns search mode on; null or empty text leaves the mode as it
                // was.
                if (!String.IsNullOrEmpty(searchText))
                    isShowingSearchResult = true;
            }
        }

        public static Boolean IsShowingSearchResult
        {
            get { return isShowingSearchResult; }
            set
            {
                isShowingSearchResult = value;
                // Turning search mode off also drops the text; turning it on keeps the text.
                if (!isShowingSearchResult)
                    searchText = null;
            }
        }

        public static Boolean IsSomethingForPaste
        {
            get { return (DocumentForPaste != null || DirectoryForPaste != null); }
        }

        public static void ClearSelections()
        {
            selectedDirectory = null;
            selectedDocument = null;
        }

        public static void ClearPastes()
        {
            directoryForPaste = null;
            documentForPaste = null;
        }

        public static void AddDocumentToClipboard(DocumentRowDto document)
        {
            // Duplicates are detected by Code, so a second row with the same Code is not added.
            if (IsDocumentInClipboard(document)) return;
            documentClipboard.Add(document);
        }

        public static void RemoveDocumentFromClipboard(DocumentRowDto document)
        {
            // Removal goes through List.Remove, which matches with the DTO's Equals rather than by
            // Code as the add check does.
            documentClipboard.Remove(document);
        }

        public static void RemoveAllDocumentsFromClipboard()
        {
            documentClipboard.Clear();
        }

        public static List<DocumentRowDto> GetDocumentsInClipboard()
        {
            // Returns the live list rather than a copy, so changes the caller makes alter the
            // clipboard itself.
            return documentClipboard;
        }

        public static Boolean IsDocumentInClipboard(DocumentRowDto document)
        {
            return (documentClipboard.Any(X=>X.Code.Equals(document.Code)));
        }
    }
}
