using System.Windows.Forms;

namespace AspeClient.Harmonogram.Controls
{
	/// <summary>
	/// Cena činnosti nebo úseku v údajích činnosti (UdajeCinnosti): z jednotkových cen, množství, sazby DPH
	/// a kurzu ukáže cenu celkem, s DPH a v měně. Napsáno z volajících (žádný soubor ho nenese).
	/// </summary>
	public class Cena : UserControl
	{
		private decimal _jnc, _joc, _jocMena, _kurz = 1m, _mnozstvi, _sazbaDPH;
		private string _textMeny = "";
		private readonly Label lCena = new Label();

		public Cena()
		{
			lCena.Dock = DockStyle.Fill;
			Controls.Add(lCena);
			Prepocti();
		}

		public decimal JNC { get { return _jnc; } set { _jnc = value; Prepocti(); } }
		public decimal JOC { get { return _joc; } set { _joc = value; Prepocti(); } }
		public decimal JOCMena { get { return _jocMena; } set { _jocMena = value; Prepocti(); } }
		public decimal Kurz { get { return _kurz; } set { _kurz = value; Prepocti(); } }
		public decimal Mnozstvi { get { return _mnozstvi; } set { _mnozstvi = value; Prepocti(); } }
		public decimal SazbaDPH { get { return _sazbaDPH; } set { _sazbaDPH = value; Prepocti(); } }
		public string TextMeny { get { return _textMeny; } set { _textMeny = value ?? ""; Prepocti(); } }

		/// <summary>Cena celkem (JOC × množství).</summary>
		public decimal CenaCelkem { get { return _joc * _mnozstvi; } }

		private void Prepocti()
		{
			decimal celkem = CenaCelkem;
			// cena v měně: z jednotkové ceny v měně, jinak přepočtem kurzem
			decimal vMene = _jocMena != 0m ? _jocMena * _mnozstvi : (_kurz != 0m ? celkem / _kurz : 0m);
			lCena.Text = string.Format("Náklady: {0:N2}\nCena: {1:N2}\ns DPH: {2:N2}\nv měně: {3:N2} {4}",
				_jnc * _mnozstvi, celkem, celkem * (1m + _sazbaDPH / 100m), vMene, _textMeny);
		}
	}
}
