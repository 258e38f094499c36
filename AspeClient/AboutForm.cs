/*
 * Builds a small about dialog in code: a label with the program name, the client assembly's
 * version and the version of the connected server, and an OK button.
 */
using System.Drawing;
using System.Reflection;
using System.Windows.Forms;
using AspeClient.Tools;

namespace AspeClient
{
    /// <summary>
    /// Dialog „O aplikaci“: název programu, verze klienta a verze serveru, ke kterému je připojen.
    /// </summary>
    public class AboutForm : AspeBaseForm
    {
        public AboutForm()
        {
            Text = "Aspe";
            FormBorderStyle = FormBorderStyle.FixedDialog;
            StartPosition = FormStartPosition.CenterParent;
            MinimizeBox = false;
            MaximizeBox = false;
            ClientSize = new Size(320, 140);

            // The server version stays empty when no server object is set or reading it throws, so
            // the dialog still opens without a connection.
            string verzeServeru = string.Empty;
            try
            {
                if (SdileneObjekty.AspeServer != null)
                    verzeServeru = SdileneObjekty.AspeServer.VerzeServeru.ToString(4);
            }
            catch (System.Exception)
            {
            }

            // ToString(4) writes all four version parts, e.g. 3.12.0.7.
            Label text = new Label()
            {
                Location = new Point(12, 12),
                Size = new Size(296, 80),
                Text = "Aspe" + "\n\n"
                    + "Klient: " + Assembly.GetExecutingAssembly().GetName().Version.ToString(4) + "\n"
                    + Resource.VratString("resource_MF", STRINGS.strVerzeServeru) + ": " + verzeServeru
            };
            Button ok = new Button() { Text = "OK", DialogResult = DialogResult.OK, Location = new Point(228, 104), Size = new Size(80, 26) };
            Controls.Add(text);
            Controls.Add(ok);
            // Accept and cancel share one button, so Enter and Esc both close the dialog with OK.
            AcceptButton = ok;
            CancelButton = ok;
        }
    }
}
