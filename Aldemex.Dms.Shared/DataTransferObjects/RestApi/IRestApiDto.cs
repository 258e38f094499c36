/*
 * REST response contract: error text and code, setting errors, JSON serialization.
 */
using Aldemex.Dms.Shared.Enums;

namespace Aldemex.Dms.Shared.DataTransferObjects.RestApi
{
	public interface IRestApiDto
	{
		string Error { get;  set; }
		int? ErrorCode { get;  set; }

		void SetError(RestApiErrorType type, IRestApiDto dto);
		string SerializeJson();
	}
}
