using System.Data;
using System.Windows.Forms;

namespace AspeClient.modulCiselniky
{
    /// <summary>
    /// Náhled dat (ladicí okno po prostředním tlačítku myši nad editačním panelem a stromy
    /// číselníků): DataSet, DataTable nebo jiný zdroj dat v DataGridu.
    /// </summary>
    public class frmShowDS : AspeClient.Tools.AspeBaseForm
    {
        private DataGrid dataGrid1;

        public frmShowDS()
        {
            this.dataGrid1 = new DataGrid();
            this.dataGrid1.Dock = DockStyle.Fill;
            this.dataGrid1.ReadOnly = true;
            this.dataGrid1.Name = "dataGrid1";
            this.ClientSize = new System.Drawing.Size(640, 400);
            this.Controls.Add(this.dataGrid1);
            this.Name = "frmShowDS";
            this.Text = "Data";
        }

        /// <summary>Zobrazí data v okně (bez dat prázdné).</summary>
        public void Show(object data)
        {
            this.dataGrid1.DataSource = data;
            this.Show();
        }
    }
}
