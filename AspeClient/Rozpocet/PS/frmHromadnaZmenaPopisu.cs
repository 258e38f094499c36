using System.Drawing;
using System.Windows.Forms;

namespace AspeClient.Rozpocet.PS
{
    /// <summary>
    /// Hromadná změna popisu potřeb (Limitky_HromadnaZmena, tlačítko změny popisu): OK vrátí nový popis
    /// v Hodnota, který volající zapíše vybraným řádkům do nazev_novy. Napsáno podle volajícího.
    /// </summary>
    public class frmHromadnaZmenaPopisu : AspeClient.Tools.AspeBaseForm
    {
        private readonly TextBox tbPopis = new TextBox();
        private readonly Button btnOK = new Button();
        private readonly Button btnStorno = new Button();

        public frmHromadnaZmenaPopisu()
        {
            Text = "Hromadná změna popisu";
            StartPosition = FormStartPosition.CenterParent;
            MinimizeBox = MaximizeBox = ShowInTaskbar = false;
            FormBorderStyle = FormBorderStyle.FixedDialog;
            ClientSize = new Size(420, 80);
            tbPopis.SetBounds(12, 12, 396, 22);
            btnOK.Text = "OK";
            btnOK.SetBounds(252, 45, 75, 25);
            btnOK.Click += delegate { DialogResult = DialogResult.OK; };
            btnStorno.Text = "Storno";
            btnStorno.DialogResult = DialogResult.Cancel;
            btnStorno.SetBounds(333, 45, 75, 25);
            Controls.AddRange(new Control[] { tbPopis, btnOK, btnStorno });
            AcceptButton = btnOK;
            CancelButton = btnStorno;
        }

        /// <summary>Nový popis (oříznutý).</summary>
        public string Hodnota
        {
            get { return tbPopis.Text.Trim(); }
        }
    }
}
