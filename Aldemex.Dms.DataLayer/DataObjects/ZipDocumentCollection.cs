/*
 * Loads, for a directory and user, either the zip document rows or only the zip directory rows
 * into one DTO collection. Both public overloads open and dispose a data access and call the same
 * private method; the one without onlyDirs always requests documents.
 */
using Aldemex.Dms.DataLayer.DataAccess;
using Aldemex.Dms.Shared.DataTransferObjects;
using System.Data;

namespace Aldemex.Dms.DataLayer.DataObjects
{
    public class ZipDocumentCollection
        : DataCollectionBase<ZipDocumentDto>
    {
        private ZipDocumentCollection()
        {
        }

        public static ZipDocumentCollection Get(int k_directory,int k_uzivatel, string connectionString)
        {
            using (DmsDataAccess da = DmsDataAccess.CreateDataAccess(connectionString))
            {
                return get(k_directory, k_uzivatel, da, false);
            }
        }
        public static ZipDocumentCollection Get(int k_directory, int k_uzivatel, string connectionString, bool onlyDirs)
        {
            using (DmsDataAccess da = DmsDataAccess.CreateDataAccess(connectionString))
            {
                return get(k_directory, k_uzivatel, da, onlyDirs);
            }
        }
        /// <summary>
        /// onlyDirs selects both the stored query and the DtoHelper mapping, so one collection
        /// never mixes directory and document rows.
        /// </summary>
        private static ZipDocumentCollection get(int k_directory, int k_uzivatel, DmsDataAccess da, bool onlyDirs)
        {
            ZipDocumentCollection item = new ZipDocumentCollection();


            DataSet ds = null;
            if (onlyDirs)
            {
                ds = da.ZipDirectoriesGet(k_directory, k_uzivatel);
                item.DtoList = DtoHelper.CreateZipDirectoriesDtoList(ds);
            }
            else
            {
                ds = da.ZipDocumentsGet(k_directory, k_uzivatel);
                item.DtoList = DtoHelper.CreateZipDocumentDtoList(ds);
            }

            return item;
        }

    }
}
