/*
 * Loads all document types into a DTO collection using a data access opened and disposed within
 * the call; the filled collection is returned after disposal.
 */
using Aldemex.Dms.DataLayer.DataAccess;
using Aldemex.Dms.Shared.DataTransferObjects;
using System.Data;

namespace Aldemex.Dms.DataLayer.DataObjects
{
    public class TypeCollection
        : DataCollectionBase<TypeDto>
    {
        private TypeCollection()
        {
        }

        public static TypeCollection Get(string connectionString)
        {
            TypeCollection item = new TypeCollection();

            using (DmsDataAccess da = DmsDataAccess.CreateDataAccess(connectionString))
            {
                DataSet ds = da.TypesGet();
                item.DtoList = DtoHelper.CreateTypeDtoList(ds);
            }

            return item;
        }
    }
}
