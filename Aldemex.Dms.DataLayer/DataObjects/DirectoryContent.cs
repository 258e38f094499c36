/*
 * Loads the contents of one directory, or a filtered search within it, for a given user and wraps
 * the resulting DTO in a data object that can only be read. Each query goes through DmsDataAccess,
 * and DtoHelper turns the DataSet it returns into a DirectoryContentDto. The public overloads open
 * and dispose their own data access from a connection string. The internal overloads reuse the
 * caller's instance, so a lookup can run on that caller's open connection. Overloads without
 * showExcluded pass false, and saving, cloning, comparing and validation throw
 * NotSupportedException.
 */
using Aldemex.Dms.DataLayer.DataAccess;
using Aldemex.Dms.Shared.DataTransferObjects;
using Aldemex.Dms.Shared.Enums;
using System.Data;

namespace Aldemex.Dms.DataLayer.DataObjects
{
    /// <summary>
    /// Objekt reprezentující obsah adresáře.
    /// </summary>
    public class DirectoryContent : DataObjectBase<DmsDataAccess, DirectoryContent, DirectoryContentDto>
    {
        #region -- Konstruktory --

        /// <summary>
        /// Private, so instances come only from the GetByCode and Search factories, which always
        /// supply a DTO built from a database result.
        /// </summary>
        private DirectoryContent(DirectoryContentDto dto)
            : base(dto)
        {
        }

        #endregion

        #region -- Static Methods --

        #region LOAD
        public static DirectoryContent GetByCode(int userCode, int code, string connectionString)
        {
            return GetByCode(userCode, code, false, connectionString);
        }

        /// <summary>
        /// Načte seznam externích ID obsahu adresáře.
        /// </summary>
        /// <param name="userCode"></param>
        /// <param name="connectionString"></param>
        /// <returns></returns>
        public DirectorySearchExternalIDDtoList GetListExternalID(int userCode, string connectionString)
        {
            // The data access object lives only for this call, and the directory key comes from
            // the Dto.Code of this already loaded instance, not from a parameter.
            using (DmsDataAccess da = DmsDataAccess.CreateDataAccess(connectionString))
            {
                return getListExternalID(userCode, da);
            }
        }

        private DirectorySearchExternalIDDtoList getListExternalID(int userCode, DmsDataAccess da)
        {
            // The argument order differs from DirectoryContentGet: the directory code comes first,
            // then the user code.
            DataSet ds = da.DirectoryExternalIDListGet(Dto.Code, userCode);
            DirectorySearchExternalIDDtoList set = DtoHelper.CreateListExternalID(ds);

            return set;
        }

        /// <summary>
        /// Vytvoří instanci obsahu adresáře načtenou z databáze z daného kódu.
        /// </summary>
        /// <param name="userCode"></param>
        /// <param name="code"></param>
        /// <param name="showExcluded"></param>
        /// <param name="connectionString"></param>
        /// <returns></returns>
        public static DirectoryContent GetByCode(int userCode, int code, bool showExcluded, string connectionString)
        {
            using (DmsDataAccess da = DmsDataAccess.CreateDataAccess(connectionString))
            {
                return GetByCode(userCode, code, showExcluded, da);
            }
        }

        /// <summary>
        /// Directory saving calls this to see whether a directory still holds subdirectories or
        /// documents before it may be deleted; passing the caller's da keeps that check on the same
        /// connection and transaction.
        /// </summary>
        internal static DirectoryContent GetByCode(int userCode, int code, DmsDataAccess da)
        {
            return GetByCode(userCode, code, false, da);
        }

        internal static DirectoryContent GetByCode(int userCode, int code, bool showExcluded, DmsDataAccess da)
        {
            DataSet ds = da.DirectoryContentGet(userCode, code, showExcluded);

            DirectoryContentDto dto = DtoHelper.CreateDirectoryContentDto(ds);

            DirectoryContent directoryContent = new DirectoryContent(dto);
            return directoryContent;
        }

        #endregion

        #region -- Search --

        public static DirectoryContent Search(int userCode, int code, string filter, string connectionString)
        {
            return Search(userCode, code, filter, false, connectionString);
        }

        /// <summary>
        /// Search has no overload taking an existing data access, so it always runs on a connection
        /// of its own.
        /// </summary>
        public static DirectoryContent Search(int userCode, int code, string filter, bool showExcluded, string connectionString)
        {
            using (DmsDataAccess da = DmsDataAccess.CreateDataAccess(connectionString))
            {
                DataSet ds = da.DirectoryContentSearch(userCode, code, filter,showExcluded);

                DirectoryContentDto dto = DtoHelper.CreateDirectoryContentDto(ds);

                DirectoryContent directoryContent = new DirectoryContent(dto);
                return directoryContent;
            }
        }
        #endregion

        #endregion
        #region -- Nepodporováno --

        // Only loading and saving are offered; like DSSZakazka, the other members of DataObjectBase throw.
        public override bool GetIsValid(DmsDataAccess dataAccess)
        {
            throw new System.NotSupportedException();
        }

        /// <summary>
        /// The content can't be stored as a whole; a directory itself is saved through
        /// Directory.Save.
        /// </summary>
        public override SaveResultDto Save(string connectionString)
        {
            throw new System.NotSupportedException();
        }

        internal override SaveResultDto SaveInternal(DmsDataAccess da)
        {
            throw new System.NotSupportedException();
        }

        public override object Clone()
        {
            throw new System.NotSupportedException();
        }

        public override bool Equals(DirectoryContent other)
        {
            throw new System.NotSupportedException();
        }

        #endregion
    }
}
