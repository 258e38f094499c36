namespace Aldemex.Dms.Shared.Enums
{
	/// <summary>
	/// Tracks a record's state for saving.
	/// </summary>
	public enum ObjectState
	{
		New,
		Clean,
		Dirty,
		Deleted,
	}
}
