namespace Aldemex.Dms.Shared.Enums
{
	/// <summary>
	/// Value kinds a mapped property can hold.
	/// </summary>
	public enum PropertyType
	{
		Bit,
		Int,
		Real,
		String,
		Enum,
		Date,
		DateTime,
		Xml,
		Binary,
	}
}
