/*
 * Base for collection wrappers exposing one DTO list, which only derived classes can set, as their
 * static loaders do before returning.
 */
namespace Aldemex.Dms.DataLayer.DataObjects
{
    using Aldemex.Dms.Shared.DataTransferObjects;

    public abstract class DataCollectionBase<TDataObject>
        where TDataObject : DtoBase
    {
        #region Public Properties

        public DtoListBase<TDataObject> DtoList { get; protected set; }

        #endregion

        #region Constructors

        protected DataCollectionBase()
        {
        }

        #endregion
    }
}
