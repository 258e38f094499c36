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

		// Other names the DMS code (data layer, business layer, server, client) uses for the same results.
		Ok = Success,
		OK = Success,
		NoError = Success,
		Saved = Success,
		Duplicity = DuplicateRecord,
		DuplicityError = DuplicateRecord,
		DuplicityName = DuplicateRecord,
		RecordDuplicity = DuplicateRecord,
		Duplicate = DuplicateRecord,
		InternalError = UnspecifiedError,
		DbError = UnspecifiedError,
		UnknownError = UnspecifiedError,
		Fail = UnspecifiedError,
		SaveError = UnspecifiedError,
		// the offers (027) name it so when linking documents
		UnexpectedExceptionOccurred = UnspecifiedError,
	}
}
