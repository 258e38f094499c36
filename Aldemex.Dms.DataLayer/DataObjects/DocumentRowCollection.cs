/*
 * Loads document row lists into one DTO collection: by filter with ordering and paging, by a
 * referenced entity, or for CADDS documentation units. Overloads taking a connection string open
 * and dispose a data access for a single call, while those taking a DmsDataAccess run on the
 * caller's. The CADDS variants read only icon data from the database and let DtoHelper combine it
 * with the supplied units and directory information.
 */
using Aldemex.Dms.DataLayer.DataAccess;
using Aldemex.Dms.Shared.DataTransferObjects;
using System.Data;

namespace Aldemex.Dms.DataLayer.DataObjects
{
    public class DocumentRowCollection
        : DataCollectionBase<DocumentRowDto>
    {
        /// <summary>
        /// Instances come only from the static factories, each of which sets DtoList before
        /// returning.
        /// </summary>
        private DocumentRowCollection()
        {
        }

        /// <summary>
        /// Filter, ordering, page, page size and document code go unchanged to DocumentRowsGet, so
        /// null paging values reach the query as null.
        /// </summary>
        public static DocumentRowCollection Get(int callerCode, string filter, string orderBy,
            int? page, int? pageSize, int? documentCode, string connectionString)
        {
            DocumentRowCollection item = new DocumentRowCollection();

            using (DmsDataAccess da = DmsDataAccess.CreateDataAccess(connectionString))
            {
                DataSet ds = da.DocumentRowsGet(callerCode, filter, orderBy, page, pageSize, documentCode);
                item.DtoList = DtoHelper.CreateDocumentRowDtoList(ds);
            }

            return item;
        }
        public static DocumentRowCollection GetByReference(int callerCode, int entityCode, int entityType,
            bool includeInferiors, string connectionString)
        {
            using (DmsDataAccess da = DmsDataAccess.CreateDataAccess(connectionString))
            {
                return GetByReference(callerCode, entityCode, entityType, includeInferiors, da);
            }
        }
        /// <summary>
        /// Lets callers that already hold a data access run the query inside their own connection
        /// or transaction.
        /// </summary>
        public static DocumentRowCollection GetByReference(int callerCode, int entityCode, int entityType,
            bool includeInferiors, DmsDataAccess da)
        {
            DocumentRowCollection item = new DocumentRowCollection();
            DataSet ds = da.DocumentRowsGetByReference(callerCode, entityCode, entityType, includeInferiors);
            item.DtoList = DtoHelper.CreateDocumentRowDtoList(ds);
            return item;
        }

        /// <summary>
        /// The rows come from the supplied units, directory content and external IDs; the database
        /// contributes only the icon data set.
        /// </summary>
        public static DocumentRowCollection GetCaddsDocuments(string connectionString, Shared.Cadds.DocumentationUnit[] items, DirectoryContentDto dto, 
            DirectoryExternalIDDtoList externi_id)
        {
            using (DmsDataAccess da = DmsDataAccess.CreateDataAccess(connectionString))
            {
                return getCaddsDocuments(items, dto, da, externi_id);
            }
        }
        public static DocumentRowCollection GetCaddsDocumentsSearch(string connectionString, Shared.Cadds.DocumentationUnit[] items, DirectorySearchExternalIDDto[] dirs)
        {
            using (DmsDataAccess da = DmsDataAccess.CreateDataAccess(connectionString))
            {
                return getCaddsDocumentsSearch(items, dirs, da);
            }
        }


        /// <summary>
        /// Same as getCaddsDocuments, but the rows are built from the search directory list instead
        /// of one directory's content.
        /// </summary>
        private static DocumentRowCollection getCaddsDocumentsSearch(Shared.Cadds.DocumentationUnit[] items, DirectorySearchExternalIDDto[] dirs, DmsDataAccess da)
        {
            DocumentRowCollection item = new DocumentRowCollection();
            DataSet ds = da.GetCaddsIcons();
            item.DtoList = DtoHelper.CreateCaddsDocumentRowsDtoListSearch(items, dirs, ds);
            return item;
        }

        private static DocumentRowCollection getCaddsDocuments(Shared.Cadds.DocumentationUnit[] items, DirectoryContentDto dto, DmsDataAccess da, DirectoryExternalIDDtoList externi_id)
        {
            DocumentRowCollection item = new DocumentRowCollection();
            DataSet ds = da.GetCaddsIcons();
            item.DtoList = DtoHelper.CreateCaddsDocumentRowsDtoList(items, dto, ds, externi_id);
            return item;
        }
    }
}
