/*
 * Shows a modal window with the first table of the passed DataSet in a read-only grid. Pokračovat
 * or Enter closes it with OK, and Storno or Escape closes it with Cancel.
 */
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using AspeClient.Tools;

namespace AspeClient.modulAspe.Akce.ExportyExcel
{
    /// <summary>
    /// Nekonzistentní data stavby a varianty TELDAREL před exportem finančního plánu (první tabulka datasetu
    /// dsNekonzistentniTELDAREL_StavbaVarianta_MARICE): OK export s nimi pustí, Storno ho zastaví.
    /// </summary>
    public class frmErr_NekonzistentniData : AspeBaseForm
    {
        public frmErr_NekonzistentniData(DataSet dsChyby)
        {
            Text = "Nekonzistentní data";
            StartPosition = FormStartPosition.CenterParent;
            MinimizeBox = false;
            ClientSize = new Size(640, 360);
            // The grid binds directly to the first table, so a DataSet without tables throws here.
            DataGridView grid = new DataGridView
            {
                ReadOnly = true,
                AllowUserToAddRows = false,
                AllowUserToDeleteRows = false,
                RowHeadersVisible = false,
                AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.AllCells,
                Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right,
                Bounds = new Rectangle(12, 12, 616, 300),
                DataSource = dsChyby.Tables[0]
            };
            // Both buttons are anchored to the bottom-right corner. When the window is resized,
            // the buttons follow that corner and the grid, anchored on all sides, stretches.
            Button buttonOK = new Button { Text = "Pokračovat", DialogResult = DialogResult.OK, Anchor = AnchorStyles.Bottom | AnchorStyles.Right, Bounds = new Rectangle(472, 325, 75, 23) };
            Button buttonStorno = new Button { Text = "Storno", DialogResult = DialogResult.Cancel, Anchor = AnchorStyles.Bottom | AnchorStyles.Right, Bounds = new Rectangle(553, 325, 75, 23) };
            AcceptButton = buttonOK;
            CancelButton = buttonStorno;
            Controls.AddRange(new Control[] { grid, buttonOK, buttonStorno });
        }
    }
}
