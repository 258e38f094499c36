namespace Aldemex.Dms.Shared.FileTransfer.Enums
{
	/// <summary>
	/// Codes match DownloadResult and FinalizeResult for the same cause.
	/// </summary>
	public enum UploadResult
	{
		Success = 0,
		FileNotFound = 100,
		ChecksumError = 200,
		StorageIsFull = 300,
        UnspecifiedError = 900,

		// Other names the DMS code (data layer, business layer, server, client) uses for the same results.
		NoTemporaryFile = FileNotFound,
		BadFileHash = ChecksumError,
		ServerIsFull = StorageIsFull,
		UnspecifiedInternalError = UnspecifiedError,
	}
}
