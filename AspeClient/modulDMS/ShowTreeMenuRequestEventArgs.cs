using System;
using Aldemex.Dms.Shared.DataTransferObjects;

namespace AspeClient.modulDMS
{
    /// <summary>
    /// Event arguments for a tree menu request on a directory
    /// </summary>
    public class ShowTreeMenuRequestEventArgs : EventArgs
    {
        /// <summary>
        /// Gets a value indicating directory
        /// </summary>
        public DirectoryRowDto Directory { get; private set; }

        /// <summary>
        /// Initializes a new instance of the <see cref="ShowTreeMenuRequestEventArgs"/> class.
        /// </summary>
        /// <param name="directory">directory the menu is requested for</param>
        public ShowTreeMenuRequestEventArgs(DirectoryRowDto directory)
        {
            // The directory is stored as given, null included, and cannot be changed afterwards.
            this.Directory = directory;
        }
    }
}
