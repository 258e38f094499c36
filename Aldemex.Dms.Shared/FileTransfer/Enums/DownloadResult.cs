namespace Aldemex.Dms.Shared.FileTransfer.Enums
{
	public enum DownloadResult
	{
		/// <summary>
		/// Codes step by 100; 900 covers any other failure.
		/// </summary>
		Success = 0,
		FileNotFound = 100,
		FileSizeDifferent = 200,
		FileHashDifferent = 300,
		UnspecifiedError = 900,

		// Other names the DMS code (data layer, business layer, server, client) uses for the same results.
		UnspecifiedInternalError = UnspecifiedError,
	}
}
