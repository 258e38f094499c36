namespace Aldemex.Dms.Shared.Enums
{
	/// <summary>
	/// Hodnoty odpovídají číslům v systému DMS
	/// </summary>
	public enum ValidityUnit
	{
		/// <summary>
		/// Platnost dokumentu nebude nastavena
		/// </summary>
		NotSet = 0,
		/// <summary>
		/// Dokument je platný po zvolený počet dní.
		/// </summary>
		Day = 1, 
		/// <summary>
		/// Dokument je platný po zvolený počet týdnů.
		/// </summary>
		Week = 7, 
		/// <summary>
		/// Dokument je platný po zvolený počet měsíců.
		/// </summary>
		Month = 30, 
		/// <summary>
		/// Dokument je platný po zvolený počet roků.
		/// </summary>
		Year = 365,
	}
}
