namespace AspeClient.Rozpocet
{
	/// <summary>
	/// Konstanty stromu rozpočtu (029 RozpocetStrom, ukládání; 035 stromZBV). Napsáno z volajících; žádný soubor je nenese.
	/// </summary>
	public static class ConstDef
	{
		/// <summary>Kód uzlu (r_strom) založeného ve stromu a dosud neuloženého: nové uzly dostávají new Uzel(-1, -1, …).</summary>
		public const int NOVAPOLOZKA = -1;
	}
}
