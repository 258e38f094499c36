/*
 * Builds a fixed modal dialog for choosing an export file path. The "..." button fills the text
 * box from a save dialog offering .xlsx and .xls, or the user can type the path. OK closes the
 * form with DialogResult.OK only when the trimmed path is non-empty, and callers then read Path.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using AspeClient.Tools;

namespace AspeClient.modulAspe.Akce.ExportyExcel
{
    /// <summary>
    /// Volba souboru exportu přehledu staveb TELDAREL (ExportExcelPrehledStaveb): cesta k souboru, vybraná
    /// dialogem Uložit nebo napsaná; OK jen s neprázdnou cestou.
    /// </summary>
    public class frmExportExcel : AspeBaseForm
    {
        protected readonly TextBox tbSoubor = new TextBox();
        protected readonly SaveFileDialog saveFileDialog1 = new SaveFileDialog();
        protected readonly Button buttonOK = new Button { Text = "OK" };
        protected readonly Button buttonStorno = new Button { Text = "Storno", DialogResult = DialogResult.Cancel };

        public frmExportExcel()
        {
            Text = "Export do Excelu";
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = MinimizeBox = false;
            StartPosition = FormStartPosition.CenterParent;
            ClientSize = new Size(420, 90);
            // Listing .xlsx first makes it the initial filter, and DefaultExt adds xlsx to a typed
            // name that has no extension.
            saveFileDialog1.Filter = "Excel (*.xlsx)|*.xlsx|Excel 97-2003 (*.xls)|*.xls";
            saveFileDialog1.DefaultExt = "xlsx";

            Label labelSoubor = new Label { Text = "Soubor", Location = new Point(12, 15), AutoSize = true };
            tbSoubor.SetBounds(70, 12, 305, 20);
            Button buttonVyber = new Button { Text = "...", Bounds = new Rectangle(381, 11, 27, 22) };
            buttonVyber.Click += delegate
            {
                // Cancelling the save dialog leaves the current text untouched.
                if (saveFileDialog1.ShowDialog(this) == DialogResult.OK)
                    tbSoubor.Text = saveFileDialog1.FileName;
            };
            buttonOK.Location = new Point(252, 55);
            buttonOK.Click += delegate
            {
                // Because Path trims, a whitespace-only entry counts as empty; returning without
                // setting DialogResult keeps the form open after the warning.
                if (Path.Length == 0)
                {
                    MessageBox.Show(StringResource.GetString("strCestaKsouboruNeniPlatna"), StringResource.GetString("strASPE"), MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }
                DialogResult = DialogResult.OK;
            };
            buttonStorno.Location = new Point(333, 55);
            // Esc triggers buttonStorno, whose DialogResult closes the form with Cancel.
            CancelButton = buttonStorno;
            Controls.AddRange(new Control[] { labelSoubor, tbSoubor, buttonVyber, buttonOK, buttonStorno });
        }

        public string Path
        {
            // For example, "  a.xlsx " yields "a.xlsx"; the path is not checked further here.
            get { return tbSoubor.Text.Trim(); }
        }
    }
}
