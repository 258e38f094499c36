using System.Drawing;
using System.Globalization;
using System.Windows.Forms;

namespace AspeClient.Rozpocet.PS
{
    /// <summary>
    /// Hromadná změna jednotkové ceny potřeb (Limitky_HromadnaZmena, tlačítko změny JC): OK vrátí novou
    /// cenu v Hodnota (volající ji zapíše do zmena_joc a spočte procento proti joc); OK jde jen s číslem.
    /// Napsáno podle volajícího.
    /// </summary>
    public class frmHromZmenaJC : AspeClient.Tools.AspeBaseForm
    {
        private readonly TextBox tbCena = new TextBox();
        private readonly Button btnOK = new Button();
        private readonly Button btnStorno = new Button();
        private decimal hodnota;

        public frmHromZmenaJC()
        {
            Text = "Hromadná změna jednotkové ceny";
            StartPosition = FormStartPosition.CenterParent;
            MinimizeBox = MaximizeBox = ShowInTaskbar = false;
            FormBorderStyle = FormBorderStyle.FixedDialog;
            ClientSize = new Size(300, 80);
            tbCena.SetBounds(12, 12, 276, 22);
            tbCena.TextAlign = HorizontalAlignment.Right;
            tbCena.TextChanged += delegate { btnOK.Enabled = decimal.TryParse(tbCena.Text, NumberStyles.Number, CultureInfo.CurrentCulture, out hodnota); };
            btnOK.Text = "OK";
            btnOK.Enabled = false;
            btnOK.SetBounds(132, 45, 75, 25);
            btnOK.Click += delegate { DialogResult = DialogResult.OK; };
            btnStorno.Text = "Storno";
            btnStorno.DialogResult = DialogResult.Cancel;
            btnStorno.SetBounds(213, 45, 75, 25);
            Controls.AddRange(new Control[] { tbCena, btnOK, btnStorno });
            AcceptButton = btnOK;
            CancelButton = btnStorno;
        }

        /// <summary>Nová jednotková cena.</summary>
        public decimal Hodnota
        {
            get { return hodnota; }
        }
    }
}
