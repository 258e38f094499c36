/*
 * Loads one directory's contents for a user and wraps the DTO. Every failure path returns an
 * object whose DTO holds the requested code plus an error type rather than throwing. The public
 * overload owns and disposes its data access, while the internal one reuses the caller's, so it
 * can share an open connection or transaction.
 */
using System;
using Aldemex.Dms.DataLayer.DataAccess;
using Aldemex.Dms.Shared.DataTransferObjects.RestApi;
using Aldemex.Dms.Shared.Enums;

namespace Aldemex.Dms.DataLayer.DataObjects.RestApi
{
	public class RADirectoryContent : RestApiDataObjectBase<DmsDataAccess, RADirectoryContent, RADirectoryContentDto>
	{
		private RADirectoryContent(RADirectoryContentDto dto)
			: base(dto)
		{
		}

		public static RADirectoryContent GetByCode(int userCode, int code, string connectionString)
		{
			using (var da = DmsDataAccess.CreateDataAccess(connectionString))
			{
				return GetByCode(userCode, code, da);
			}
		}

		internal static RADirectoryContent GetByCode(int userCode, int code, DmsDataAccess da)
		{
			var localUserCode = da.GetLocalUserCode(userCode);
			if (localUserCode != null)
			{
				var dataSet = da.RADirectoryContentGet(localUserCode.Value, code);
				try
				{
					var dto = DtoHelper.CreateRADirectoryContentDto(dataSet);
					var result = new RADirectoryContent(dto);
					return result;
				}
				catch (ArgumentNullException)
				{
					return registerError(code, RestApiErrorType.NoDataFound);
				}
				catch (ArgumentException)
				{
					return registerError(code, RestApiErrorType.SqlMappingError);
				}
			}
			// Reached only when the user code has no local mapping, so no query is run.
			return registerError(code, RestApiErrorType.UserMappingError);
		}

		private static RADirectoryContent registerError(int id, RestApiErrorType type)
		{
			// The DTO carries only the requested code, so the caller can still tell which
			// directory failed.
			var result = new RADirectoryContent(new RADirectoryContentDto(id));
			result.Dto.SetError(type, result.Dto);
			return result;
		}
	}
}
