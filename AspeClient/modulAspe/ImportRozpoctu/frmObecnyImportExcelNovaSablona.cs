/*
 * A modal prompt for a template name. OK starts disabled, and the TextChanged handler enables it
 * only while the trimmed text is non-empty. The caller reads the result through VratNazevSablony.
 */
using System.Drawing;
using System.Windows.Forms;
using AspeClient.Tools;

namespace AspeClient.modulAspe.ImportRozpoctu
{
    /// <summary>
    /// Název nové šablony obecného importu z Excelu (frmUniversalImportExcel): OK jen s neprázdným názvem,
    /// Storno šablonu nezaloží. VratNazevSablony je zadaný název bez okrajových mezer.
    /// </summary>
    public class frmObecnyImportExcelNovaSablona : AspeBaseForm
    {
        private readonly TextBox tbNazev = new TextBox();

        public frmObecnyImportExcelNovaSablona()
        {
            Text = "Nová šablona importu";
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = MinimizeBox = false;
            StartPosition = FormStartPosition.CenterParent;
            ClientSize = new Size(360, 95);
            Label popis = new Label { Text = "Název šablony", Location = new Point(12, 12), AutoSize = true };
            tbNazev.SetBounds(12, 32, 336, 20);
            // OK starts disabled because the text box starts empty.
            Button buttonOK = new Button { Text = "OK", DialogResult = DialogResult.OK, Bounds = new Rectangle(192, 62, 75, 23), Enabled = false };
            Button buttonStorno = new Button { Text = "Storno", DialogResult = DialogResult.Cancel, Bounds = new Rectangle(273, 62, 75, 23) };
            // The check runs on every edit of the trimmed text. For example, "   " trims to "" and
            // keeps OK disabled, while " Most " trims to "Most" and enables it.
            tbNazev.TextChanged += delegate { buttonOK.Enabled = VratNazevSablony.Length > 0; };
            AcceptButton = buttonOK;
            CancelButton = buttonStorno;
            Controls.AddRange(new Control[] { popis, tbNazev, buttonOK, buttonStorno });
        }

        public string VratNazevSablony
        {
            // Reads the live text on each access, so the value reflects the text box at the moment
            // it is read.
            get { return tbNazev.Text.Trim(); }
        }
    }
}
