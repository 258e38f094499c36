/*
 * Provides a grid editor for the first table of a DataSet. Each column is shown read-only except
 * k_kategorie, which becomes a drop-down of codes from the passed Hashtable. The edits go straight
 * into the bound DataTable. Init must be called before the form is shown, because the constructor
 * only lays out the grid and buttons.
 */
using System.Collections;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using AspeClient.Tools;

namespace AspeClient.modulAspe.Akce
{
    /// <summary>
    /// Doplnění chybějících typů zatřídění (StromUtvary.kontrolaTypuZatrideni): řádky prvního seznamu
    /// datasetu chybějících typů a u každého kategorie 1. úrovně (sloupec k_kategorie, volba z tabulky
    /// kód → text). Volba se píše přímo do datasetu; OK ho nechá uložit, Storno ne.
    /// </summary>
    public class frmDoplneniTypuZatrideni : AspeBaseForm
    {
        /// <summary>
        /// This grid has no columns until Init adds one per column of the source table.
        /// </summary>
        private readonly DataGridView grid = new DataGridView();

        public frmDoplneniTypuZatrideni()
        {
            Text = "Doplnění typů zatřídění";
            StartPosition = FormStartPosition.CenterParent;
            MinimizeBox = false;
            ClientSize = new Size(560, 340);
            grid.SetBounds(12, 12, 536, 280);
            grid.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            grid.AllowUserToAddRows = false;
            grid.AllowUserToDeleteRows = false;
            grid.RowHeadersVisible = false;
            grid.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill;
            Button buttonOK = new Button { Text = "OK", DialogResult = DialogResult.OK, Anchor = AnchorStyles.Bottom | AnchorStyles.Right, Bounds = new Rectangle(392, 305, 75, 23) };
            Button buttonStorno = new Button { Text = "Storno", DialogResult = DialogResult.Cancel, Anchor = AnchorStyles.Bottom | AnchorStyles.Right, Bounds = new Rectangle(473, 305, 75, 23) };
            // EndEdit commits a drop-down cell that is still open, so the last choice reaches the
            // bound row before the dialog closes.
            buttonOK.Click += delegate { grid.EndEdit(); };
            AcceptButton = buttonOK;
            CancelButton = buttonStorno;
            Controls.AddRange(new Control[] { grid, buttonOK, buttonStorno });
        }

        /// <summary>Ukáže chybějící typy; k_kategorie se volí z kategorií (kód → značka - název).</summary>
        public void Init(DataSet dsChybejici, Hashtable kategorie)
        {
            // Each Hashtable entry becomes a row of code and text. A key that cannot go into the
            // int column makes Rows.Add throw.
            DataTable volby = new DataTable();
            volby.Columns.Add("kod", typeof(int));
            volby.Columns.Add("popis", typeof(string));
            foreach (DictionaryEntry k in kategorie)
                volby.Rows.Add(k.Key, k.Value);
            // Sorting the view by text gives the drop-down a stable order, which the Hashtable
            // itself does not guarantee.
            volby.DefaultView.Sort = "popis";

            // With automatic columns off, only the columns built below appear, in the source
            // table's order.
            grid.AutoGenerateColumns = false;
            grid.Columns.Clear();
            foreach (DataColumn sloupec in dsChybejici.Tables[0].Columns)
            {
                if (sloupec.ColumnName == "k_kategorie")
                    grid.Columns.Add(new DataGridViewComboBoxColumn
                    {
                        DataPropertyName = "k_kategorie",
                        HeaderText = "Kategorie",
                        DataSource = volby.DefaultView,
                        ValueMember = "kod",
                        DisplayMember = "popis"
                    });
                else
                    grid.Columns.Add(new DataGridViewTextBoxColumn { DataPropertyName = sloupec.ColumnName, HeaderText = sloupec.ColumnName, ReadOnly = true });
            }
            // The data source is set after the columns are built, so each cell binds through its
            // column's DataPropertyName.
            grid.DataSource = dsChybejici.Tables[0];
        }
    }
}
