/*
 * Wraps the WinForms FolderBrowserDialog behind public fields. Title and DirectoryPath are passed
 * into a new dialog on each call, the flags decide whether the new-folder button is shown, and the
 * chosen path is written back only when the user confirms.
 */
using System;
using System.Windows.Forms;

namespace InstallLib.DialogServices
{
    /// <summary>
    /// Priznaky vyberu adresare (hodnoty BROWSEINFO.ulFlags shellu).
    /// </summary>
    [Flags]
    public enum BrowseFlags
    {
        BIF_RETURNONLYFSDIRS = 0x0001,
        BIF_DONTGOBELOWDOMAIN = 0x0002,
        BIF_STATUSTEXT = 0x0004,
        BIF_RETURNFSANCESTORS = 0x0008,
        BIF_EDITBOX = 0x0010,
        BIF_NEWDIALOGSTYLE = 0x0040
    }

    /// <summary>
    /// Dialog pro vyber adresare na tomto pocitaci.
    /// </summary>
    public class fbDialog
    {
        public string Title = string.Empty;
        /// <summary>
        /// The default has no BIF_NEWDIALOGSTYLE bit, so the new-folder button stays hidden unless
        /// a caller adds that flag.
        /// </summary>
        public BrowseFlags Flags = BrowseFlags.BIF_RETURNONLYFSDIRS;
        public string DirectoryPath = string.Empty;

        public DialogResult ShowDialog()
        {
            // The using block disposes the native dialog after each call, so every ShowDialog
            // builds a fresh one.
            using (FolderBrowserDialog dlg = new FolderBrowserDialog())
            {
                dlg.Description = Title;
                // bez BIF_EDITBOX/BIF_NEWDIALOGSTYLE se nove adresare nezakladaji
                dlg.ShowNewFolderButton = (Flags & BrowseFlags.BIF_NEWDIALOGSTYLE) != 0;
                dlg.SelectedPath = DirectoryPath;
                DialogResult result = dlg.ShowDialog();
                // On Cancel, DirectoryPath keeps its previous value. The result is returned so the
                // caller can tell which case happened.
                if (result == DialogResult.OK)
                    DirectoryPath = dlg.SelectedPath;
                return result;
            }
        }
    }
}
