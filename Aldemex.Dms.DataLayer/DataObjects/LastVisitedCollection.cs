/*
 * Loads the last-visited entries for a caller code: Get opens a data access, fetches a data set,
 * converts it into the DTO list and disposes the access before returning the filled collection.
 */
namespace Aldemex.Dms.DataLayer.DataObjects
{
    using Aldemex.Dms.DataLayer.DataAccess;
    using Aldemex.Dms.Shared.DataTransferObjects;

    public class LastVisitedCollection : DataCollectionBase<LastVisitedDto>
    {
        private LastVisitedCollection()
        {
        }

        public static LastVisitedCollection Get(int callerCode, string connectionString)
        {
            var collection = new LastVisitedCollection();
            using (var da = DmsDataAccess.CreateDataAccess(connectionString))
            {
                var ds = da.LastVisitedGet(callerCode);
                collection.DtoList = DtoHelper.CreateLastVisitedDtoList(ds);
            }
            return collection;
        }
    }
}
