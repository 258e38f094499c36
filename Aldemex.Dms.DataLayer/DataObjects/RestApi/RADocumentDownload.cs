/*
 * Loads the download details of one document for a user and wraps them in a DTO. The flow matches
 * the directory-content loader: user-code mapping, a fetch, then DTO conversion. A null-argument
 * failure becomes NoDataFound, any other argument failure becomes SqlMappingError and an unmapped
 * user becomes UserMappingError. Unlike that loader, the constructor is public.
 */
using System;
using Aldemex.Dms.DataLayer.DataAccess;
using Aldemex.Dms.Shared.DataTransferObjects.RestApi;
using Aldemex.Dms.Shared.Enums;

namespace Aldemex.Dms.DataLayer.DataObjects.RestApi
{
	public class RADocumentDownload : RestApiDataObjectBase<DmsDataAccess, RADocumentDownload, RADocumentDownloadDto>
	{
		public RADocumentDownload(RADocumentDownloadDto dto)
			: base(dto)
		{
		}

		/// <summary>
		/// Ottiene il dettaglio di uno specifico documento
		/// </summary>
		public static RADocumentDownload GetDownloadDetail(int userCode, int code, string connectionString)
		{
			using (var da = DmsDataAccess.CreateDataAccess(connectionString))
			{
				// Delegates to the internal overload, then disposes the data access when it
				// returns, including on the error paths.
				return GetByCode(userCode, code, da);
			}
		}

		internal static RADocumentDownload GetByCode(int userCode, int code, DmsDataAccess da)
		{
			var localUserCode = da.GetLocalUserCode(userCode);
			if (localUserCode != null)
			{
				// Outside the try, so database exceptions reach the caller instead of becoming an
				// error type.
				var dataSet = da.RADocumentGet(localUserCode.Value, code);
				try
				{
					var dto = DtoHelper.CreateRADocumentDownloadDtoDto(dataSet);
					var result = new RADocumentDownload(dto);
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
			// Reached only when the user code cannot be mapped.
			return registerError(code, RestApiErrorType.UserMappingError);
		}

		private static RADocumentDownload registerError(int id, RestApiErrorType type)
		{
			// The error DTO holds only the document code, so callers can still tell which request
			// failed.
			var result = new RADocumentDownload(new RADocumentDownloadDto(id));
			result.Dto.SetError(type, result.Dto);
			return result;
		}
	}
}
