namespace Aldemex.Dms.Shared.Enums
{
	public enum FieldSaveMethod
	{
		/// <summary>
		/// Save simple value in field
		/// </summary>
		Value = 0,
		/// <summary>
		/// Save value from associated Dto, maps $REF_{Field.FieldName}$
		/// </summary>
		CodeFromDto,
		/// <summary>
		/// Name the data layer uses for Value.
		/// </summary>
		Original = Value,
	}
}
