using System.Data;
using System.Drawing;
using System.Windows.Forms;

namespace AspeSdilene.Utils
{
    /// <summary>
    /// Okno s hlášením, proč sestavu nelze vytisknout celou: nahoře zpráva, pod ní tabulka problémových řádků
    /// (např. položky, které v KL chybějí). V žádném souboru nebylo; napsáno z volajících (CalculationFormulasReport,
    /// CostObjectFormulaReport, SummaryBudgetReport, FurtherBudgetReport: ctor(DataTable, string), ShowDialog, using).
    /// </summary>
    public class frmChybove_hlaseni : Form
    {
        private readonly Label lblZprava;
        private readonly DataGridView grid;
        private readonly Button btnOK;

        public frmChybove_hlaseni(DataTable chyby, string zprava)
        {
            Text = zprava;
            Size = new Size(600, 400);
            StartPosition = FormStartPosition.CenterParent;

            lblZprava = new Label { Dock = DockStyle.Top, Height = 32, Text = zprava, Padding = new Padding(6) };
            grid = new DataGridView
            {
                Dock = DockStyle.Fill,
                ReadOnly = true,
                AllowUserToAddRows = false,
                AllowUserToDeleteRows = false,
                AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.AllCells,
                DataSource = chyby
            };
            btnOK = new Button { Text = "OK", DialogResult = DialogResult.OK, Dock = DockStyle.Bottom };
            AcceptButton = btnOK;

            Controls.Add(grid);
            Controls.Add(btnOK);
            Controls.Add(lblZprava);
        }
    }
}
