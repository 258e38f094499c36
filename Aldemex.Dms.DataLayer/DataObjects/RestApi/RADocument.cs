/*
 * Loads one REST API document detail for a user and wraps the DTO. The user code is mapped to a
 * local code first. An unknown user or a failed mapping of the data set returns an object whose
 * DTO carries the error type, keyed by the requested document code.
 */
using Aldemex.Dms.DataLayer.DataAccess;
using Aldemex.Dms.Shared.DataTransferObjects.RestApi;
using Aldemex.Dms.Shared.Enums;
using System;
using System.Data;

namespace Aldemex.Dms.DataLayer.DataObjects.RestApi
{
    public class RADocument : RestApiDataObjectBase<DmsDataAccess, RADocument, RADocumentDto>
    {
        public RADocument(RADocumentDto dto) : base(dto)
        {
        }

        public static RADocument GetDetail(int userCode, int code, string connectionString)
        {
            using (DmsDataAccess da = DmsDataAccess.CreateDataAccess(connectionString))
            {
                return GetByCode(userCode, code, da);
            }
        }
        internal static RADocument GetByCode(int userCode, int code, DmsDataAccess da)
        {
            int? localUserCode = da.GetLocalUserCode(userCode);

            // Error objects keep the requested code as their id.
            if (!localUserCode.HasValue)
                return registerError(code, RestApiErrorType.UserNotValid);
            
            DataSet ds = da.RADocumentGet(localUserCode.Value, code);

            try
            {
                RADocumentDto dto = DtoHelper.CreateRADocumentDto(ds);
                RADocument item = new RADocument(dto);

                return item;
            }
            catch (ArgumentNullException)
            {
                return registerError(code, RestApiErrorType.DbSchemaChange);
            }
            catch (ArgumentException)
            {
                return registerError(code, RestApiErrorType.DbDataError);
            }
        }
        private static RADocument registerError(int id, RestApiErrorType type)
        {
            RADocument item = new RADocument(new RADocumentDto(id));
            item.Dto.SetError(type, item.Dto);
            return item;
        }
    }
}
