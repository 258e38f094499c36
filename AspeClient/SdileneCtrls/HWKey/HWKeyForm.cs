/*
 * Builds a fixed-size, centred dialog in code, with a message and two buttons whose texts are
 * taken from the resource_MF strings. Each button's DialogResult closes the dialog with OK or
 * Cancel.
 */
using System.Drawing;
using System.Windows.Forms;
using AspeClient.Tools;

namespace AspeClient.SdileneCtrls.HWKey
{
    /// <summary>
    /// Hlášení, že server nenašel licenci (hardwarový klíč) pro síťový provoz klienta.
    /// OK = připojit klíč a zkusit znovu (volající licenci ověří znovu), Cancel = ukončit program.
    /// </summary>
    public class HWKeyForm : AspeBaseForm
    {
        public HWKeyForm()
        {
            Text = "Aspe";
            FormBorderStyle = FormBorderStyle.FixedDialog;
            StartPosition = FormStartPosition.CenterScreen;
            MinimizeBox = false;
            MaximizeBox = false;
            // The controls sit at fixed pixel positions inside this 400 by 130 client area, so
            // changing its size means moving them as well.
            ClientSize = new Size(400, 130);

            Label zprava = new Label()
            {
                Text = Resource.VratString("resource_MF", "strHWKlicNenalezen"),
                Location = new Point(12, 12), Size = new Size(376, 70)
            };
            Button znovu = new Button()
            {
                Text = Resource.VratString("resource_MF", "strHWKlicZnovu"), DialogResult = DialogResult.OK,
                Location = new Point(206, 92), Size = new Size(88, 26)
            };
            Button ukoncit = new Button()
            {
                Text = Resource.VratString("resource_MF", "strHWKlicUkoncit"), DialogResult = DialogResult.Cancel,
                Location = new Point(300, 92), Size = new Size(88, 26)
            };
            Controls.AddRange(new Control[] { zprava, znovu, ukoncit });
            // Enter triggers the retry button and Esc the exit button.
            AcceptButton = znovu;
            CancelButton = ukoncit;
        }
    }
}
