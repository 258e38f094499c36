namespace Aldemex.Dms.DataLayer.DataObjects
{
    using Aldemex.Dms.DataLayer.DataAccess;
    using Aldemex.Dms.Shared.DataTransferObjects;
    using System;
    using System.Data;

    /// <summary>
    /// Read-only wrapper for the order data. Only Get is supported, and every other base member
    /// throws NotSupportedException.
    /// </summary>
    public class DSSZakazka : DataObjectBase<DmsDataAccess, DSSZakazka, DSSZakazkaDto>
    {
        #region Ctors

        /// <summary>
        /// Internal konstruktor, prirazuje vstupni objekt.
        /// </summary>
        /// <param name="dto"></param>
        private DSSZakazka(DSSZakazkaDto dto)
            : base(dto)
        {
        }
        #endregion

        #region Metody DataObjectBase
        /// <summary>
        ///  Ziskani objektu.
        /// </summary>
        /// <param name="connectionString">Connection string pro pripojeni k databazi.</param>
        /// <returns>DSSZakazka.</returns>
        public static DSSZakazka Get(string connectionString)
        {
            DSSZakazka res = null;
            // The data access is disposed when the block ends, so the DTO has to be fully built
            // inside it.
            using (DmsDataAccess da = DmsDataAccess.CreateDataAccess(connectionString))
            {
                DataSet ds = da.DSSZakazkaGet();
                // The DTO is built from whatever the data set holds. Any check on its shape is
                // left to DtoHelper.
                res = new DSSZakazka(DtoHelper.CreateDSSZakazkaDto(ds));
            }
            return res;
        }

        /// <summary>
        /// Clone.
        /// </summary>
        /// <returns>Nepodporovano, vyhodi vyjimku.</returns>
        public override object Clone()
        {
            // This object cannot be cloned, compared, validated or saved. Callers should only read
            // it after Get.
            throw new NotSupportedException();
        }

        /// <summary>
        /// Equals comparer
        /// </summary>
        /// <param name="other">Objekt s kterym se porovnava.</param>
        /// <returns>Nepodporovano, vyhodi vyjimku.</returns>
        public override bool Equals(DSSZakazka other)
        {
            throw new NotSupportedException();
        }

        /// <summary>
        /// Valid metoda.
        /// </summary>
        /// <param name="dataAccess">DataAccess.</param>
        /// <returns>Nepodporovano, vyhodi vyjimku.</returns>
        public override bool GetIsValid(DmsDataAccess dataAccess)
        {
            throw new NotSupportedException();
        }

        /// <summary>
        /// Ulozeni ctenim/zapisem/mazanim.
        /// </summary>
        /// <param name="connectionString">Connection string pro pripojeni k databazi.</param>
        /// <returns>Nepodporovano, vyhodi vyjimku.</returns>
        public override SaveResultDto Save(string connectionString)
        {
            throw new NotSupportedException();
        }

        /// <summary>
        /// Ulozeni ctenim/zapisem/mazanim.
        /// </summary>
        /// <param name="da">DataAccess.</param>
        /// <returns>Nepodporovano, vyhodi vyjimku.</returns>
        internal override SaveResultDto SaveInternal(DmsDataAccess da)
        {
            throw new NotSupportedException();
        }
        #endregion
    }
}
