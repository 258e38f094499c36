namespace Aldemex.Dms.Shared.Enums
{
	public enum RestApiErrorType
	{
		/// <summary>
		/// Numbers go out as errorcode, so existing values must not change.
		/// </summary>
		None = 0,
		InvalidParam = 1,
		FirmNotFound = 2,
		LocalUserNotFound = 3,
		NoData = 4,
		MissingTableInDataSet = 5,
		GlobalUserHasNoFirm = 6,
		CannotFindVersionInDocument = 7,
		VersionHasNoSourceFile = 8,
		NullSearchRequestData = 9,

		// Names the data layer's RestApi objects use for the same errors (by the failure they catch).
		NoError = None,
		UserMappingError = LocalUserNotFound,
		UserNotValid = LocalUserNotFound,
		NoDataFound = NoData,
		DbSchemaChange = NoData,
		SqlMappingError = MissingTableInDataSet,
		DbDataError = MissingTableInDataSet,
	}
}
