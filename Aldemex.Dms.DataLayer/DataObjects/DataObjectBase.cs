/*
 * Base for data objects that wrap a single DTO and save it through a data access object. The
 * self-referencing TDataObject parameter lets Equals take the concrete subclass. Derived classes
 * pair Save, which opens its own access from a connection string, with SaveInternal, which works
 * on an access the caller already holds.
 */
namespace Aldemex.Dms.DataLayer.DataObjects
{
    using System;

    using Aldemex.Dms.DataLayer.DataAccess;
    using Aldemex.Dms.Shared.DataTransferObjects;

    public abstract class DataObjectBase<TDataAccess, TDataObject, TDto>: ICloneable, IEquatable<TDataObject>
        where TDataAccess: DataAccessBase
        where TDataObject: DataObjectBase<TDataAccess, TDataObject, TDto>
        where TDto:DtoBase
    {
       
        #region Constructors

        protected DataObjectBase(TDto dto)
        {
            this.Dto = dto;
        }

        #endregion

        #region Public Properties

        public TDto Dto { get; private set; }

        #endregion

        public abstract bool GetIsValid(TDataAccess dataAccess);

        public abstract SaveResultDto Save(string connectionString);

        internal abstract SaveResultDto SaveInternal(TDataAccess da);

        public abstract object Clone();

        public abstract bool Equals(TDataObject other);
    }
}
