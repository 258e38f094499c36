using System;
using Aldemex.Dms.BusinessLayer.BusinessObjects;

namespace AspeClient.modulDMS.Detail
{
    /// <summary>
    /// FileDownloadRequested arguments
    /// </summary>
    public class FileDownloadRequestedEventArgs : EventArgs
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="FileDownloadRequestedEventArgs"/> class.
        /// </summary>
        /// <param name="version">The version.</param>
        public FileDownloadRequestedEventArgs(VersionBo version)
        {
            // The version is kept as given, with no null check; a handler that downloads from it
            // must test for null itself.
            Version = version;
        }

        /// <summary>
        /// Gets the version.
        /// </summary>
        /// <value>
        /// The version.
        /// </value>
        public VersionBo Version { get; private set; }
    }
    /// <summary>
    /// SetFavoriteRequested arguments
    /// </summary>
    public class SetFavoriteRequestedEventArgs : EventArgs
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="SetFavoriteRequestedEventArgs"/> class.
        /// </summary>
        /// <param name="document">The document.</param>
        public SetFavoriteRequestedEventArgs(DocumentBo document)
        {
            // The document is the only payload, so the handler alone decides whether to add it to
            // favourites or remove it.
            Document = document;
        }
        /// <summary>
        /// Gets the document.
        /// </summary>
        /// <value>
        /// The document.
        /// </value>
        public DocumentBo Document { get; private set; }
    }
    /// <summary>
    /// SaveDocumentRequested arguments
    /// </summary>
    public class SaveDocumentRequestedEventArgs : EventArgs
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="SaveDocumentRequestedEventArgs" /> class.
        /// </summary>
        /// <param name="document">The document.</param>
        /// <param name="selectedVersion">The version for download.</param>
        public SaveDocumentRequestedEventArgs(DocumentBo document, VersionBo selectedVersion)
        {
            // Both values are stored exactly as passed; nothing here checks that the selected
            // version belongs to the document, and neither argument is checked for null.
            Document = document;
            // Setters are private, so the document and version chosen when the event is raised
            // cannot be replaced by one handler before another sees them.
            SelectedVersion = selectedVersion;
        }
        /// <summary>
        /// Gets the document.
        /// </summary>
        /// <value>
        /// The document.
        /// </value>
        public DocumentBo Document { get; private set; }
        /// <summary>
        /// Gets the selected version.
        /// </summary>
        /// <value>
        /// The selected version.
        /// </value>
        public VersionBo SelectedVersion { get; private set; }
    }
    /// <summary>
    /// LoadDocumentRequested arguments
    /// </summary>
    public class LoadDocumentRequestedEventArgs : EventArgs
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="LoadDocumentRequestedEventArgs" /> class.
        /// </summary>
        /// <param name="document">The document.</param>
        /// <param name="selectedVersion">The version for download.</param>
        public LoadDocumentRequestedEventArgs(DocumentBo document, VersionBo selectedVersion)
        {
            // No null checks are made, so a handler must allow for a missing document or version
            // before using it for loading.
            Document = document;
            SelectedVersion = selectedVersion;
        }
        /// <summary>
        /// Gets the document.
        /// </summary>
        /// <value>
        /// The document.
        /// </value>
        public DocumentBo Document { get; private set; }
        /// <summary>
        /// Gets the selected version.
        /// </summary>
        /// <value>
        /// The selected version.
        /// </value>
        public VersionBo SelectedVersion { get; private set; }
    }
    /// <summary>
    /// NewDocumentVersionRequested arguments
    /// </summary>
    public class NewDocumentVersionRequestedEventArgs : EventArgs
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="NewDocumentVersionRequestedEventArgs" /> class.
        /// </summary>
        /// <param name="document">The document.</param>
        public NewDocumentVersionRequestedEventArgs(DocumentBo document)
        {
            // Only the document is carried; the handler decides what the new version will contain.
            Document = document;
        }
        /// <summary>
        /// Gets the document.
        /// </summary>
        /// <value>
        /// The document.
        /// </value>
        public DocumentBo Document { get; private set; }
    }
}
