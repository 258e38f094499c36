/*
 * Builds a modal form that browses directories on the SQL Server machine itself. On Load it lists
 * fixed drives with xp_fixeddrives. A node's subdirectories are fetched with xp_dirtree only when
 * that node is first expanded. Every query opens its own short-lived connection from the stored
 * connection string. OK copies the selected node's FullPath into SelectedPath and closes with
 * DialogResult.OK, while Cancel closes through CancelButton. A SqlException is shown in a message
 * box and leaves the tree as far as it got.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Windows.Forms;

namespace InstallLib.DirectoryTreeControl
{
    /// <summary>
    /// Vyber adresare na vzdalenem SQL serveru: disky z xp_fixeddrives, podadresare z xp_dirtree,
    /// oboji pres spojeni na master. SelectedPath je cesta vybraneho uzlu ve strome, uzel disku
    /// ma text "C:\", takze cesta pod nim zacina "C:\\" (druhe lomitko odstrani volajici).
    /// </summary>
    public class frmServerDirectories : Form
    {
        private TreeView tree;
        private Button OkButton;
        private Button CancelBtn;
        private string connectionString;

        public string SelectedPath = string.Empty;

        public frmServerDirectories(string serverName, string connectionString)
        {
            this.connectionString = connectionString;
            this.Text = serverName;
            this.ClientSize = new System.Drawing.Size(400, 420);
            this.StartPosition = FormStartPosition.CenterParent;

            tree = new TreeView();
            // The separator joins node texts in FullPath. Drive nodes already end in a backslash,
            // so paths below a drive get a doubled one.
            tree.PathSeparator = "\\";
            tree.SetBounds(6, 6, 388, 370);
            tree.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            tree.BeforeExpand += new TreeViewCancelEventHandler(tree_BeforeExpand);

            OkButton = new Button();
            OkButton.Text = "OK";
            OkButton.SetBounds(238, 386, 75, 23);
            OkButton.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            OkButton.Click += new EventHandler(OkButton_Click);

            CancelBtn = new Button();
            CancelBtn.Text = "Zrušit";
            CancelBtn.SetBounds(319, 386, 75, 23);
            CancelBtn.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            CancelBtn.DialogResult = DialogResult.Cancel;

            this.Controls.Add(tree);
            this.Controls.Add(OkButton);
            this.Controls.Add(CancelBtn);
            this.AcceptButton = OkButton;
            this.CancelButton = CancelBtn;
            this.Load += new EventHandler(frmServerDirectories_Load);
        }

        private DataTable Dotaz(string prikaz, string cesta)
        {
            using (SqlConnection conn = new SqlConnection(connectionString))
            {
                SqlCommand cmd = new SqlCommand(prikaz, conn);
                if (cesta != null)
                    cmd.Parameters.AddWithValue("@cesta", cesta);
                DataTable dt = new DataTable();
                new SqlDataAdapter(cmd).Fill(dt);
                return dt;
            }
        }

        private void frmServerDirectories_Load(object sender, EventArgs e)
        {
            try
            {
                foreach (DataRow row in Dotaz("EXEC master..xp_fixeddrives", null).Rows)
                {
                    // The first column of each row is taken as the drive letter, and ":\" is
                    // appended to form the node text.
                    TreeNode node = new TreeNode(row[0].ToString() + ":\\");
                    // An empty child makes the node show an expand marker. tree_BeforeExpand
                    // recognises it as a placeholder by its empty text.
                    node.Nodes.Add(new TreeNode());
                    tree.Nodes.Add(node);
                }
            }
            catch (SqlException ex)
            {
                MessageBox.Show(this, ex.Message, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        private void tree_BeforeExpand(object sender, TreeViewCancelEventArgs e)
        {
            TreeNode node = e.Node;
            // Only a node whose single child has empty text is loaded, so expanding it again sends
            // no further query.
            if (node.Nodes.Count != 1 || node.Nodes[0].Text.Length != 0)
                return;
            // The placeholder is cleared before the query. If the query fails, the node is left
            // empty and later expansions do not retry it.
            node.Nodes.Clear();
            try
            {
                // A drive node C:\ with child Data gives FullPath C:\\Data with two backslashes.
                // The replace turns it into C:\Data before it is sent to the server.
                string cesta = node.FullPath.Replace("\\\\", "\\");
                // podadresare jedne urovne, bez souboru
                foreach (DataRow row in Dotaz("EXEC master..xp_dirtree @cesta, 1, 0", cesta).Rows)
                {
                    // The directory name is read by column name from the xp_dirtree result. Each
                    // child again gets a placeholder so it can be expanded.
                    TreeNode child = new TreeNode(row["subdirectory"].ToString());
                    child.Nodes.Add(new TreeNode());
                    node.Nodes.Add(child);
                }
            }
            catch (SqlException ex)
            {
                MessageBox.Show(this, ex.Message, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        private void OkButton_Click(object sender, EventArgs e)
        {
            // With nothing selected, OK does nothing and the form stays open.
            if (tree.SelectedNode == null)
                return;
            SelectedPath = tree.SelectedNode.FullPath;
            this.DialogResult = DialogResult.OK;
            this.Close();
        }
    }
}
