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
	}
}
