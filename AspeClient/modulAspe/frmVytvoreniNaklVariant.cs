/*
 * Lets the user pick which cost objects of a variant become new cost variants and edit each new
 * variant's mark and name. The constructor loads the objects from the variant, extends their first
 * table with a selection flag and prefilled mark and name columns, and binds that table to a grid.
 * The caller reads the same ds after OK. The OK handler commits pending grid edits, checks that at
 * least one row is selected, and only then closes the dialog.
 */
using System;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using AspeServer.Interface;
using AspeClient.Tools;

namespace AspeClient.modulAspe
{
    /// <summary>
    /// Výběr nákladových objektů varianty, z nichž se vytvoří nákladové varianty (StromUtvary,
    /// akce VytvoreniNaklVariant). ds.Tables[0] má sloupce, které čte TvoricNaklVariant.VytvorNakladovuVar:
    /// vybrano, kod (v_nakl_objekty), znacka, nazev (objektu) a znacka_var, nazev_var (nové varianty,
    /// předvyplněné z objektu). OK jen když je vybrán aspoň jeden objekt.
    /// </summary>
    public class frmVytvoreniNaklVariant : AspeBaseForm
    {
        /// <summary>Nákladové objekty s volbou a značkou/názvem nové varianty.</summary>
        public DataSet ds;
        private DataGridView grid;

        public frmVytvoreniNaklVariant(IVarianta var)
        {
            ds = var.VratNaklObjektyVarianty();
            DataTable dt = ds.Tables[0];
            // DefaultValue is set only after the column has been added, so rows loaded earlier
            // hold DBNull here; the loop below writes false into them.
            dt.Columns.Add("vybrano", typeof(bool)).DefaultValue = false;
            dt.Columns.Add("znacka_var", typeof(string));
            dt.Columns.Add("nazev_var", typeof(string));
            foreach (DataRow r in dt.Rows)
            {
                r["vybrano"] = false;
                r["znacka_var"] = r["znacka"].ToString().Trim();
                r["nazev_var"] = r["nazev"].ToString().Trim();
            }
            // Marks the prefilled values as unchanged, so only the user's later edits show up as
            // row changes.
            dt.AcceptChanges();

            Text = "Vytvoření nákladových variant";
            StartPosition = FormStartPosition.CenterParent;
            MinimizeBox = false;
            ClientSize = new Size(640, 400);
            // AutoGenerateColumns is off, so only the five columns added below appear; kod and any
            // other source columns stay in the table but are not shown.
            grid = new DataGridView
            {
                Bounds = new Rectangle(12, 12, 616, 340),
                Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right,
                AllowUserToAddRows = false,
                AllowUserToDeleteRows = false,
                AutoGenerateColumns = false,
                DataSource = dt
            };
            grid.Columns.Add(new DataGridViewCheckBoxColumn { DataPropertyName = "vybrano", HeaderText = "", Width = 30 });
            grid.Columns.Add(new DataGridViewTextBoxColumn { DataPropertyName = "znacka", HeaderText = "Značka objektu", ReadOnly = true, Width = 110 });
            grid.Columns.Add(new DataGridViewTextBoxColumn { DataPropertyName = "nazev", HeaderText = "Název objektu", ReadOnly = true, Width = 170 });
            grid.Columns.Add(new DataGridViewTextBoxColumn { DataPropertyName = "znacka_var", HeaderText = "Značka varianty", Width = 110 });
            grid.Columns.Add(new DataGridViewTextBoxColumn { DataPropertyName = "nazev_var", HeaderText = "Název varianty", Width = 170 });
            // OK has no DialogResult of its own, so the dialog closes only when buttonOK_Click
            // sets one after the check. Pressing Enter (AcceptButton) runs the same check.
            Button buttonOK = new Button { Text = "OK", Anchor = AnchorStyles.Bottom | AnchorStyles.Right, Bounds = new Rectangle(472, 365, 75, 23) };
            Button buttonStorno = new Button { Text = "Storno", DialogResult = DialogResult.Cancel, Anchor = AnchorStyles.Bottom | AnchorStyles.Right, Bounds = new Rectangle(553, 365, 75, 23) };
            buttonOK.Click += new EventHandler(buttonOK_Click);
            AcceptButton = buttonOK;
            CancelButton = buttonStorno;
            Controls.AddRange(new Control[] { grid, buttonOK, buttonStorno });
        }

        private void buttonOK_Click(object sender, EventArgs e)
        {
            // A checkbox click stays an uncommitted cell edit until EndEdit, and EndCurrentEdit
            // pushes the current row into its DataRow. Without both calls, the last ticked box
            // would be missed by the Select below.
            grid.EndEdit();
            BindingContext[ds.Tables[0]].EndCurrentEdit();
            if (ds.Tables[0].Select("vybrano = true").Length == 0)
            {
                MessageBox.Show("Vyberte aspoň jeden nákladový objekt.", Text, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }
            DialogResult = DialogResult.OK;
        }
    }
}
