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
	}
}
