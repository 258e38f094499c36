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

		// Other names the DMS code (data layer, business layer, server, client) uses for the same four states.
		Created = New,
		Added = New,
		Inserted = New,
		curInserted = New,
		Unchanged = Clean,
		NoChanged = Clean,
		Loaded = Clean,
		Saved = Clean,
		Existing = Clean,
		Default = Clean,
		Undefined = Clean,
		BeznaPolozka = Clean,
		Modified = Dirty,
		Changed = Dirty,
		Updated = Dirty,
		Update = Dirty,
		curModified = Dirty,
		curDeleted = Deleted,
	}
}
