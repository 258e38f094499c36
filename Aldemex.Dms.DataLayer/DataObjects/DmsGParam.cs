namespace Aldemex.Dms.DataLayer.DataObjects
{
    using Aldemex.Dms.DataLayer.DataAccess;
    using Aldemex.Dms.Shared.DataTransferObjects;
    using System;
    using System.Data;

    /// <summary>
    /// Read-only wrapper for the global parameters. Only Get is supported, and every other base
    /// member throws NotSupportedException.
    /// </summary>
    public class DmsGParam : DataObjectBase<DmsDataAccess, DmsGParam, DmsGParamDto>
    {
        #region Ctors

        /// <summary>
        /// Internal konstruktor, prirazuje vstupni objekt.
        /// </summary>
        /// <param name="dto"></param>
        private DmsGParam(DmsGParamDto dto)
            : base(dto)
        {
        }
        #endregion

        #region Metody DataObjectBase
        /// <summary>
        ///  Ziskani objektu.
        /// </summary>
        /// <param name="connectionString">Connection string pro pripojeni k databazi.</param>
        /// <returns>DmsGParam.</returns>
        public static DmsGParam Get(string connectionString)
        {
            DmsGParam res = null;
            // The connection is disposed before the object is returned, so the DTO holds only data
            // that was already read.
            using (DmsDataAccess da = DmsDataAccess.CreateDataAccess(connectionString))
            {
                DataSet ds = da.DmsGParamGet();
                // The DTO is built from whatever the data set holds. Any check on its shape is
                // left to DtoHelper.
                res = new DmsGParam(DtoHelper.CreateDmsGParamDto(ds));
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
        public override bool Equals(DmsGParam other)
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
