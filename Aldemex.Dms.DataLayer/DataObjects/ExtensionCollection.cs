/*
 * Loads the full list of known file extensions into a DTO collection, either through a data access
 * opened for the call or on the caller's. Document's extension check uses the latter inside its
 * save.
 */
using Aldemex.Dms.DataLayer.DataAccess;
using Aldemex.Dms.Shared.DataTransferObjects;
using System.Data;

namespace Aldemex.Dms.DataLayer.DataObjects
{
    public class ExtensionCollection
        : DataCollectionBase<ExtensionDto>
    {
        private ExtensionCollection()
        {
        }

        public static ExtensionCollection Get(string connectionString)
        {
            using ( DmsDataAccess da = DmsDataAccess.CreateDataAccess(connectionString))
            {
                return Get(da);
            }
        }
        public static ExtensionCollection Get(DmsDataAccess da)
        {
            ExtensionCollection item = new ExtensionCollection();
            DataSet ds = da.ExtensionsGet();
            item.DtoList = DtoHelper.CreateExtensionDtoList(ds);
            return item;
        }
    }
}
