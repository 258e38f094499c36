/*
 * A TreeView that shows a local directory tree from a given root and reads each level only on
 * demand. Load rebuilds the tree with one root node tagged with its full path, fills the first
 * level and expands it. Every directory node stores its full path in Tag and gets an empty
 * placeholder child. OnBeforeExpand swaps that placeholder for the real contents. File nodes carry
 * no Tag, so they never expand and selecting them sets no path.
 */
using System;
using System.IO;
using System.Windows.Forms;

namespace InstallLib
{
    /// <summary>
    /// Strom adresaru (a volitelne souboru) od zadaneho korene. Podadresare se nacitaji az pri
    /// rozbaleni uzlu; vybrany adresar se zapise do textoveho pole txtDirectory formulare, ve kterem
    /// strom lezi (DirectoryForm cte vysledek odtud).
    /// </summary>
    public class FileSystemTreeView : TreeView
    {
        /// <summary>
        /// Files are listed by default. Changing this affects only nodes filled afterwards, not
        /// ones already loaded.
        /// </summary>
        private bool showFiles = true;

        public bool ShowFiles
        {
            get { return showFiles; }
            set { showFiles = value; }
        }

        public FileSystemTreeView()
        {
            // Keeps the selected node highlighted after the tree loses focus.
            this.HideSelection = false;
        }

        /// <summary>Nacte strom od adresare path (koren je ten adresar).</summary>
        public void Load(string path)
        {
            // The try/finally pairs BeginUpdate with EndUpdate. Repainting is re-enabled even when
            // DirectoryInfo throws, for example on an empty path.
            this.BeginUpdate();
            try
            {
                this.Nodes.Clear();
                DirectoryInfo di = new DirectoryInfo(path);
                TreeNode root = new TreeNode(di.FullName);
                root.Tag = di.FullName;
                this.Nodes.Add(root);
                // The root has no placeholder, so it is filled directly here.
                NactiPodrizene(root);
                root.Expand();
            }
            finally
            {
                this.EndUpdate();
            }
        }

        private void NactiPodrizene(TreeNode node)
        {
            // Removes the placeholder before the real children are added.
            node.Nodes.Clear();
            string path = (string)node.Tag;
            try
            {
                string[] dirs = Directory.GetDirectories(path);
                // Entries are sorted ordinal and case-insensitive. All directories come first,
                // then files.
                Array.Sort(dirs, StringComparer.OrdinalIgnoreCase);
                foreach (string d in dirs)
                {
                    TreeNode child = new TreeNode(Path.GetFileName(d));
                    child.Tag = d;
                    // zastupny uzel, aby sel adresar rozbalit
                    child.Nodes.Add(new TreeNode());
                    node.Nodes.Add(child);
                }
                if (showFiles)
                {
                    string[] files = Directory.GetFiles(path);
                    Array.Sort(files, StringComparer.OrdinalIgnoreCase);
                    foreach (string f in files)
                    {
                        node.Nodes.Add(new TreeNode(Path.GetFileName(f)));
                    }
                }
            }
            catch (UnauthorizedAccessException) { }
            catch (IOException) { }
        }

        protected override void OnBeforeExpand(TreeViewCancelEventArgs e)
        {
            // The placeholder is the only child with an empty text and no Tag. The Tag check on
            // e.Node also keeps file nodes from being loaded.
            if (e.Node.Tag != null && e.Node.Nodes.Count == 1 && e.Node.Nodes[0].Tag == null && e.Node.Nodes[0].Text.Length == 0)
                NactiPodrizene(e.Node);
            base.OnBeforeExpand(e);
        }

        protected override void OnAfterSelect(TreeViewEventArgs e)
        {
            base.OnAfterSelect(e);
            DirectoryForm form = this.FindForm() as DirectoryForm;
            if (form != null && e.Node.Tag != null)
                form.txtDirectory.Text = (string)e.Node.Tag;
        }
    }
}
