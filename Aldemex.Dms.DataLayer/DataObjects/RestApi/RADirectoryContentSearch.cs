/*
 * Runs a REST API directory content search for a user and wraps the resulting DTO. The caller's
 * user code is first mapped to a local user code. An unknown user, or a data set whose mapping
 * throws, yields an object whose DTO carries an error type instead of an exception. The string
 * overload opens and disposes a data access; the internal one runs on the caller's.
 */
using Aldemex.Dms.DataLayer.DataAccess;
using Aldemex.Dms.Shared.DataTransferObjects.RestApi;
using Aldemex.Dms.Shared.Enums;
using System;
using System.Data;

namespace Aldemex.Dms.DataLayer.DataObjects.RestApi
{
    public class RADirectoryContentSearch
        : RestApiDataObjectBase<DmsDataAccess, RADirectoryContentSearch, RADirectoryContentSearchDto>
    {
        private RADirectoryContentSearch(RADirectoryContentSearchDto dto)
            : base(dto)
        {
        }

        public static RADirectoryContentSearch Search(int userCode, RASearchRequestDto request, string connectionString)
        {
            using (DmsDataAccess da = DmsDataAccess.CreateDataAccess(connectionString))
            {
                return Search(userCode, request, da);
            }
        }
        internal static RADirectoryContentSearch Search(int userCode, RASearchRequestDto request, DmsDataAccess da)
        {
            // A null local code means the user is not known locally, and no search is run.
            int? localUserCode = da.GetLocalUserCode(userCode);

            if (!localUserCode.HasValue)
                return registerError(0, RestApiErrorType.UserNotValid);
            
            DataSet ds = da.RADirectoryContentSearch(localUserCode.Value, request);

            try
            {
                RADirectoryContentSearchDto dto = DtoHelper.CreateRADirectoryContentSeacrhDto(ds);
                RADirectoryContentSearch item = new RADirectoryContentSearch(dto);

                return item;
            }
            catch (ArgumentNullException)
            {
                return registerError(0, RestApiErrorType.DbSchemaChange);
            }
            catch (ArgumentException)
            {
                return registerError(0, RestApiErrorType.DbDataError);
            }
        }
        /// <summary>
        /// Builds an empty DTO with the given id, always 0 for search errors, and records the error
        /// type on it.
        /// </summary>
        private static RADirectoryContentSearch registerError(int id, RestApiErrorType type)
        {
            RADirectoryContentSearch item = new RADirectoryContentSearch(new RADirectoryContentSearchDto(id));
            item.Dto.SetError(type, item.Dto);
            return item;
        }
    }
}
