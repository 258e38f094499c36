/*
 * Wraps a user DTO read from the database by its code; because the constructor is private,
 * GetByCode is the only way to obtain an instance.
 */
namespace Aldemex.Dms.DataLayer.DataObjects
{
    using System;
    using System.Data;

    using Aldemex.Dms.DataLayer.DataAccess;
    using Aldemex.Dms.Shared;
    using Aldemex.Dms.Shared.DataTransferObjects;
    using Aldemex.Dms.Shared.Enums;

    public class User : DataObjectBase<DmsDataAccess, User, UserDto>
    {
        #region Constructors

        private User(UserDto dto)
            : base(dto)
        {
        }

        #endregion

        /// <summary>
        /// Opens a data access just for this read, takes the single row returned for the code,
        /// converts it with DtoHelper and wraps it in a new User; the using block disposes the
        /// access once the user has been built.
        /// </summary>
        public static User GetByCode(int code, string connectionString)
        {
            using (var da = DmsDataAccess.CreateDataAccess(connectionString))
            {
                DataRow dr = da.UserGet(code);
                var dto = DtoHelper.CreateUserDto(dr);
                var user = new User(dto);
                return user;
            }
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

        public override object Clone()
        {
            throw new NotImplementedException();
        }

        public override bool Equals(User other)
        {
            throw new NotImplementedException();
        }
    }
}
