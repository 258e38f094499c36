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

		// Other names the DMS code (data and business layer) uses for the same types.
		Bool = Bit,
		Int32 = Int,
		Decimal = Real,
		Hierarchy = Xml,
	}
}
