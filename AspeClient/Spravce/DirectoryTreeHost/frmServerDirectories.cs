/*
 * Dialog that browses a SQL server's drives and folders through ISecurity, loading each folder's
 * children only when it is first expanded. Every folder node is created with a single placeholder
 * child so that it shows an expand box. BeforeExpand replaces that placeholder with subfolders
 * and, in file mode, with backup files tagged "soubor". OK closes the dialog only on a valid
 * selection, and CestaNaServeru turns a node's tree path back into a server path.
 */
using System;
using System.Collections;
using System.Drawing;
using System.Windows.Forms;
using AspeServer.Interface;

namespace AspeClient.Spravce.DirectoryTreeHost
{
    /// <summary>
    /// Výběr adresáře (nebo souboru zálohy) na disku SQL serveru firmy: strom disků serveru
    /// (GetSQLDrives) a jejich podadresářů (GetSQLDirectories, načtené při rozbalení); se
    /// soubory=true ukáže v adresáři i soubory záloh (GetSQLBackupFiles) a OK chce soubor.
    /// SelectedPath je cesta stromu (FullPath) vybraného uzlu: kořen disku "C:\" a oddělovač "\",
    /// tedy "C:\\adresar"; volající z ní druhé "\" odstraní.
    /// </summary>
    public class frmServerDirectories : AspeClient.Tools.AspeBaseForm
    {
        private const string Nacitani = "...";
        private readonly ISecurity security;
        private readonly string conString;
        private readonly bool soubory;
        private TreeView tvAdresare;
        private Label lblPopis;
        private Button btnOK;
        private Button btnCancel;

        public frmServerDirectories(ISecurity security, string server, string conString, string titulek, string popis, bool soubory)
        {
            this.security = security;
            this.conString = conString;
            this.soubory = soubory;
            this.InitializeComponent();
            // When a server name is given, it is shown in the caption in parentheses after the
            // title.
            this.Text = string.IsNullOrEmpty(server) ? titulek : titulek + " (" + server + ")";
            this.lblPopis.Text = popis;
            this.Load += new EventHandler(this.frmServerDirectories_Load);
        }

        /// <summary>Cesta vybraného uzlu ve tvaru stromu (FullPath), prázdná bez výběru.</summary>
        public string SelectedPath
        {
            get { return this.tvAdresare.SelectedNode == null ? string.Empty : this.tvAdresare.SelectedNode.FullPath; }
        }

        /// <summary>Skutečná cesta uzlu na serveru ("C:\adresar\podadresar").</summary>
        public static string CestaNaServeru(TreeNode uzel)
        {
            string cesta = uzel.FullPath;
            // A drive root already ends with the separator, so its children get a doubled one. For
            // example, "C:\" plus "adresar" gives C:\\adresar, and removing the character at index
            // 2 yields C:\adresar. A bare root of length 3 is returned unchanged.
            return cesta.Length > 3 && cesta.Substring(2, 2) == "\\\\" ? cesta.Remove(2, 1) : cesta;
        }

        private void frmServerDirectories_Load(object sender, EventArgs e)
        {
            try
            {
                // Each drive becomes a root node. A failed call is shown in a message box and
                // leaves the tree empty.
                foreach (object disk in this.security.GetSQLDrives(this.conString))
                    this.tvAdresare.Nodes.Add(NovyAdresar(disk.ToString()));
            }
            catch (Exception ex)
            {
                MessageBox.Show(this, ex.Message, "Aspe", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        private static TreeNode NovyAdresar(string jmeno)
        {
            TreeNode uzel = new TreeNode(jmeno);
            uzel.Nodes.Add(Nacitani);
            return uzel;
        }

        private void tvAdresare_BeforeExpand(object sender, TreeViewCancelEventArgs e)
        {
            TreeNode uzel = e.Node;
            // Only a node that still holds just the untagged placeholder is loaded, so each folder
            // is queried once.
            if (uzel.Nodes.Count != 1 || uzel.Nodes[0].Tag != null || uzel.Nodes[0].Text != Nacitani)
                return;
            // The placeholder is removed before querying, so if the query fails the node stays
            // without children.
            uzel.Nodes.Clear();
            string cesta = CestaNaServeru(uzel);
            try
            {
                foreach (object adresar in this.security.GetSQLDirectories(this.conString, cesta))
                    uzel.Nodes.Add(NovyAdresar(adresar.ToString()));
                if (this.soubory)
                {
                    foreach (object soubor in this.security.GetSQLBackupFiles(this.conString, cesta, 0))
                    {
                        TreeNode s = new TreeNode(soubor.ToString());
                        s.Tag = "soubor";
                        uzel.Nodes.Add(s);
                    }
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(this, ex.Message, "Aspe", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            TreeNode uzel = this.tvAdresare.SelectedNode;
            // In file mode only a node tagged as a backup file is accepted; otherwise any selected
            // node is. Without a valid selection the dialog stays open.
            if (uzel == null || (this.soubory && !"soubor".Equals(uzel.Tag)))
                return;
            this.DialogResult = DialogResult.OK;
        }

        private void InitializeComponent()
        {
            this.lblPopis = new Label();
            this.tvAdresare = new TreeView();
            this.btnOK = new Button();
            this.btnCancel = new Button();
            this.SuspendLayout();
            this.lblPopis.Location = new Point(8, 8);
            this.lblPopis.Size = new Size(376, 18);
            this.tvAdresare.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            this.tvAdresare.Location = new Point(8, 28);
            this.tvAdresare.Size = new Size(376, 320);
            this.tvAdresare.HideSelection = false;
            this.tvAdresare.PathSeparator = "\\";
            this.tvAdresare.Name = "tvAdresare";
            this.tvAdresare.BeforeExpand += new TreeViewCancelEventHandler(this.tvAdresare_BeforeExpand);
            this.btnOK.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            this.btnOK.Location = new Point(218, 356);
            this.btnOK.Size = new Size(80, 24);
            this.btnOK.Text = "OK";
            this.btnOK.Name = "btnOK";
            this.btnOK.Click += new EventHandler(this.btnOK_Click);
            this.btnCancel.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            this.btnCancel.Location = new Point(304, 356);
            this.btnCancel.Size = new Size(80, 24);
            this.btnCancel.Text = "Storno";
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.DialogResult = DialogResult.Cancel;
            this.CancelButton = this.btnCancel;
            this.ClientSize = new Size(392, 388);
            this.Controls.AddRange(new Control[] { this.lblPopis, this.tvAdresare, this.btnOK, this.btnCancel });
            this.StartPosition = FormStartPosition.CenterParent;
            this.Name = "frmServerDirectories";
            this.ResumeLayout(false);
        }
    }
}
