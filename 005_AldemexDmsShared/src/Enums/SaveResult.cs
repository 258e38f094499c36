namespace Aldemex.Dms.Shared.Enums
{
	/// <summary>
	/// Reprezentuje výsledek operace zápisu do databáze záznamu.
	/// </summary>
	public enum SaveResult
	{
		/// <summary>
		/// Gap before 900 leaves room for specific codes.
		/// </summary>
		Success = 0,
		DuplicateRecord = 1,
		UnspecifiedError = 900,
	}
}
