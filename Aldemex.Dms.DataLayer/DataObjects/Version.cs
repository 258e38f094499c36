/*
 * Wraps one document version DTO and loads a single version by code for a user through a data
 * access opened for the call.
 */
using System;
using Aldemex.Dms.DataLayer.DataAccess;
using Aldemex.Dms.Shared.DataTransferObjects;

namespace Aldemex.Dms.DataLayer.DataObjects
{
    public class Version
        : DataObjectBase<DmsDataAccess, Version, VersionDto>
    {
        public Version(VersionDto dto)
            : base(dto)
        {
        }

        /// <summary>
        /// Returns null when the data set has no table or its first table has no rows, so callers
        /// must check for null rather than catch an exception.
        /// </summary>
        public static Version GetByCode(int userCode, int? code, string connectionString)
        {
            using (DmsDataAccess da = DmsDataAccess.CreateDataAccess(connectionString))
            {
                // VersionGet takes the version code first and the user code second, the reverse of
                // this method's parameters.
                var ds = da.VersionGet(code.Value, userCode);
                if (ds.Tables.Count > 0 && ds.Tables[0].Rows.Count > 0)
                {
                    VersionDto dto = DtoHelper.CreateVersionDto(ds);
                    Version  item = new Version(dto);
                    return item;
                }
            }

            return null;
        }

        public override object Clone()
        {
            throw new NotImplementedException();
        }

        public override bool Equals(Version other)
        {
            throw new NotImplementedException();
        }

        public override bool GetIsValid(DmsDataAccess dataAccess)
        {
            throw new NotImplementedException();
        }

        public override SaveResultDto Save(string connectionString)
        {
            throw new NotImplementedException();
        }

        internal override SaveResultDto SaveInternal(DmsDataAccess da)
        {
            throw new NotImplementedException();
        }
    }
}
