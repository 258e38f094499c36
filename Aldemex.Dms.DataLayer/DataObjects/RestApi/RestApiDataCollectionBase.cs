/*
 * Base for list results: holds a DTO list and an error type that starts as NoError, so HasError
 * stays false until a loader records a failure.
 */
using Aldemex.Dms.Shared.DataTransferObjects.RestApi;
using Aldemex.Dms.Shared.Enums;

namespace Aldemex.Dms.DataLayer.DataObjects.RestApi
{
	public abstract class RestApiDataCollectionBase<TDataObject> 
		where TDataObject : RestApiDtoBase
	{
		/// <summary>
		/// Loaders leave this unassigned, hence null, whenever they record an error.
		/// </summary>
		public RestApiDtoListBase<TDataObject> DtoList { get; protected set; }

		public RestApiErrorType ErrorType { get; set; }

		public bool HasError { get { return ErrorType != RestApiErrorType.NoError; } }

		protected RestApiDataCollectionBase()
		{
			ErrorType = RestApiErrorType.NoError;
		}
	}
}
