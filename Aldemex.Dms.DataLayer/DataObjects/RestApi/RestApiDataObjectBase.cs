/*
 * Base for single-item results, holding one DTO that can be set only through the constructor; the
 * self-referencing TDataObject constraint ties each subclass to its own type.
 */
using Aldemex.Dms.DataLayer.DataAccess;
using Aldemex.Dms.Shared.DataTransferObjects.RestApi;

namespace Aldemex.Dms.DataLayer.DataObjects.RestApi
{
	public abstract class RestApiDataObjectBase<TDataAccess, TDataObject, TDto>
		where TDataAccess : DataAccessBase
		where TDataObject : RestApiDataObjectBase<TDataAccess, TDataObject, TDto>
		where TDto : RestApiDtoBase
	{
		public TDto Dto { get; private set; }

		protected RestApiDataObjectBase(TDto dto)
		{
			Dto = dto;
		}
	}
}
