/*
 * Shows a fixed-size dialog with a label and a read-only text box holding the backup path given to
 * the constructor, closed by a single OK button; Cesta reads that path back.
 */
using System.Drawing;
using System.Windows.Forms;

namespace AspeClient.Spravce
{
    /// <summary>
    /// Hlášení o hotové záloze databáze firmy (FirmsControl): cesta k souboru zálohy na SQL serveru,
    /// kterou lze označit a zkopírovat.
    /// </summary>
    public class MsgBackup : AspeClient.Tools.AspeBaseForm
    {
        private readonly TextBox tbCesta;

        public MsgBackup(string cesta)
        {
            Label lbl = new Label();
            lbl.Location = new Point(12, 12);
            lbl.Size = new Size(460, 20);
            lbl.Text = "Záloha databáze byla vytvořena:";
            this.tbCesta = new TextBox();
            this.tbCesta.Location = new Point(12, 36);
            this.tbCesta.Size = new Size(460, 20);
            // Read-only lets the user select and copy the path without changing it.
            this.tbCesta.ReadOnly = true;
            this.tbCesta.Text = cesta;
            this.tbCesta.Name = "tbCesta";
            Button btnOK = new Button();
            btnOK.Location = new Point(392, 68);
            btnOK.Size = new Size(80, 24);
            btnOK.Text = "OK";
            btnOK.DialogResult = DialogResult.OK;
            this.AcceptButton = btnOK;
            // OK is both the accept and the cancel button, so Enter and Esc both close the dialog
            // with DialogResult.OK.
            this.CancelButton = btnOK;
            this.ClientSize = new Size(484, 102);
            this.Controls.AddRange(new Control[] { lbl, this.tbCesta, btnOK });
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = "Aspe";
            this.Name = "MsgBackup";
        }

        /// <summary>Cesta k souboru zálohy.</summary>
        public string Cesta
        {
            // Returns the text box content, which stays the constructor's path because the box is
            // read-only.
            get { return this.tbCesta.Text; }
        }
    }
}
