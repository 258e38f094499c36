/*
 * Loads the messages of one document: GetByDocumentCode opens a data access, fetches the
 * document's message data set, turns it into the DTO list and disposes the access before returning
 * the collection.
 */
namespace Aldemex.Dms.DataLayer.DataObjects
{
    using Aldemex.Dms.DataLayer.DataAccess;
    using Aldemex.Dms.Shared.DataTransferObjects;

    public class MessageCollection : DataCollectionBase<MessageDto>
    {
        private MessageCollection()
        {
        }

        public static MessageCollection GetByDocumentCode(int documentCode, string connectionString)
        {
            var collection = new MessageCollection();
            using (var da = DmsDataAccess.CreateDataAccess(connectionString))
            {
                var ds = da.DocumentMessagesGet(documentCode);
                collection.DtoList = DtoHelper.CreateMessageDtoList(ds);
            }
            return collection;
        }
    }
}
