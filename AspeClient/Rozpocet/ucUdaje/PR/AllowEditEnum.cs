namespace AspeClient.Rozpocet.ucUdaje.PR
{
	/// <summary>
	/// Edit permission for a PR row; row0 is the partial case between yes and no.
	/// </summary>
	public enum AllowEditEnum
	{
		/// <summary>
		/// can be changed
		/// </summary>
		yes,
		/// <summary>
		/// can't be changed
		/// </summary>
		no,
		/// <summary>
		/// can be changed only for PKV from normabyt or materialbyt
		/// poznámka: nikdy není jasné jesli doadavatel není pouze ve velké datovce 
		/// a pokud nestáhnu ceny tak předpokládám, že cena materialu je 0
		/// </summary>
		row0
	}
}
