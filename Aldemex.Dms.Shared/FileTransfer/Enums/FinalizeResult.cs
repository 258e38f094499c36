namespace Aldemex.Dms.Shared.FileTransfer.Enums
{
	/// <summary>
	/// Outcome of finishing a transfer; 900 means any other failure.
	/// </summary>
	public enum FinalizeResult
	{
		Success = 0,
		FileNotFound = 100,
		AlreadyExists = 200,
		StorageIsFull = 300,
		UnspecifiedError = 900,

		// Other names the DMS code (data layer, business layer, server, client) uses for the same results.
		Ok = Success,
		ErrorFileNotFound = FileNotFound,
		ErrorFileAlreadyExists = AlreadyExists,
		ErrorStorageFull = StorageIsFull,
		ErrorInternal = UnspecifiedError,
	}
}
