using System.Drawing;
using System.Windows.Forms;

namespace AspeClient.Rozpocet.HromadneAkce
{
	/// <summary>
	/// Údržba pořadových čísel položek: volba, zda se čísluje podle parametrů varianty (rbPodleParam), nebo
	/// postupně podle pořadí ve stromu. Číslování provede volající (IVarianta.UdrzbaPoradi) po OK.
	/// Napsáno podle volajícího (RozpocetStrom: údržba pořadových čísel).
	/// </summary>
	public class frmPrecislovaniPoradovaCisla : DialogRozpoctu
	{
		public RadioButton rbPodleParam = new RadioButton();
		public RadioButton rbPostupne = new RadioButton();

		public frmPrecislovaniPoradovaCisla()
		{
			Text = "Údržba pořadových čísel";
			rbPodleParam.Text = "Podle parametrů varianty";
			rbPodleParam.AutoSize = true;
			rbPodleParam.Location = new Point(20, 20);
			rbPodleParam.Checked = true;
			rbPostupne.Text = "Postupně podle pořadí ve stromu";
			rbPostupne.AutoSize = true;
			rbPostupne.Location = new Point(20, 50);
			Obsah.Controls.Add(rbPodleParam);
			Obsah.Controls.Add(rbPostupne);
		}
	}
}
