/*
 * Loads the directory list for a REST API user. It maps the external user code to a local one,
 * fetches rows and converts them to DTOs, recording each failure in ErrorType instead of throwing.
 */
using Aldemex.Dms.DataLayer.DataAccess;
using Aldemex.Dms.Shared.DataTransferObjects.RestApi;
using Aldemex.Dms.Shared.Enums;
using System;

namespace Aldemex.Dms.DataLayer.DataObjects.RestApi
{
	public class RADirectoryCollection : RestApiDataCollectionBase<RADirectoryRowDto>
	{
		public static RADirectoryCollection Get(string connectionString, int userCode)
		{
			var result = new RADirectoryCollection();
			using (var da = DmsDataAccess.CreateDataAccess(connectionString))
			{
				var localUserCode = da.GetLocalUserCode(userCode); 
				if (localUserCode != null)
				{
					var dataSet = da.DirectoryDtoListGet(localUserCode.Value);
					// ArgumentNullException derives from ArgumentException, so it must be caught
					// first or missing data would be reported as a mapping error; the fetch above
					// is outside the try, so database exceptions still propagate.
					try
					{
						result.DtoList = DtoHelper.CreateRADirectoryRowDtoList(dataSet);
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
				else 
					result.ErrorType = RestApiErrorType.UserMappingError;
			}
			return result;
		}
	}
}
