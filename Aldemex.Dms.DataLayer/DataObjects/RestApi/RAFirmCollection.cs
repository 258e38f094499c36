/*
 * Fetches the firm list for the given id and converts it to DTOs, setting NoDataFound on a
 * null-argument failure and SqlMappingError on any other argument failure; no user-code mapping is
 * done.
 */
using Aldemex.Dms.DataLayer.DataAccess;
using Aldemex.Dms.Shared.DataTransferObjects.RestApi;
using Aldemex.Dms.Shared.Enums;
using System;

namespace Aldemex.Dms.DataLayer.DataObjects.RestApi
{
	public class RAFirmCollection : RestApiDataCollectionBase<RAFirmDto>
	{
		public static RAFirmCollection Get(string connectionString, int id)
		{
			var result = new RAFirmCollection();
			using (var da = DmsDataAccess.CreateDataAccess(connectionString))
			{
				// The id is passed through unmapped, unlike the user-based loaders.
				var dataSet = da.FirmDtoListGet(id);
				try
				{
					result.DtoList = DtoHelper.CreateFirmDtoList(dataSet);
				}
				catch (ArgumentNullException)
				{
					result.ErrorType = RestApiErrorType.NoDataFound;
				}
				catch (ArgumentException)
				{
					result.ErrorType = RestApiErrorType.SqlMappingError;
				}
			}
			return result;
		}
	}
}
