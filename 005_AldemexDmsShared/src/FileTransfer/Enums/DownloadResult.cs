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
	}
}
