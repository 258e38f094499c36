namespace AspeClient.Rozpocet.ucUdaje.PR.Rozpad
{
	/// <summary>
	/// Edit permission for a PKV in the breakdown; pkv is the partial case between yes and no.
	/// </summary>
	public enum AllowEditPKVEnum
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
		/// cam be changed only for PKV from normabyt or materialbyt (this time only from materialbyt)
		/// poznámka: nikdy není jasné jesli dodavatel není pouze ve velké datovce 
		/// a pokud nestáhnu ceny tak předpokládám, že cena materialu je 0
		/// </summary>
		pkv
	}
}
