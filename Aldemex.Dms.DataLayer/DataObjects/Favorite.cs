/*
 * Saves a user's favorite entry by turning its DTO into UniData XML and running a delete step and
 * then an insert step in one transaction. CreateFromDto attaches the user code that every UniData
 * call needs. Save opens a connection and hands it to SaveInternal, which returns a SaveResultDto
 * carrying either the new database key or an error message instead of throwing.
 */
using System;
using System.Linq;
using System.Data;

using Aldemex.Dms.DataLayer.DataAccess;
using Aldemex.Dms.Shared.DataTransferObjects;
using Aldemex.Dms.Shared.Enums;

namespace Aldemex.Dms.DataLayer.DataObjects
{
    /// <summary>
    /// Reprezentuje oblíbenou entitu.
    /// </summary>
    public class Favorite : DataObjectBase<DmsDataAccess, Favorite, FavoriteDto>
    {
        #region -- Properties --

        /// <summary>
        /// Identifikační kód uživatele.
        /// </summary>
        public int UserCode { get; private set; }
        #endregion

        #region -- Konstruktory --
        /// <summary>
        /// Ctor
        /// </summary>
        /// <param name="dto"></param>
        private Favorite(FavoriteDto dto)
            : base(dto)
        {
        }
        #endregion

        #region -- Metody static --

        /// <summary>
        /// Vytvoří oblíbenou adresář pouze z dodaného dto.
        /// </summary>
        /// <param name="userCode"></param>
        /// <param name="dto"></param>
        /// <returns></returns>
        public static Favorite CreateFromDto(int userCode, FavoriteDto dto)
        {
            // UserCode has a private setter, so this factory is the only place it gets its value.
            Favorite favorite = new Favorite(dto) { UserCode = userCode };
            return favorite;
        }

        #endregion

        #region -- Metody běžné --

        #region -- Ukládání --

        public override SaveResultDto Save(string connectionString)
        {
            using (DmsDataAccess da = DmsDataAccess.CreateDataAccess(connectionString))
            {
                return SaveInternal(da);
            }
        }

        #region -- SaveInternal --
        /// <summary>
        /// 
        /// </summary>
        /// <param name="da"></param>
        /// <returns>Vrací výsledek uložení.</returns>
        internal override SaveResultDto SaveInternal(DmsDataAccess da)
        {
            try
            {
                // Příprava návratové struktury
                SaveResultDto response = new SaveResultDto()
                {
                    Result = SaveResult.Success,
                    Code = (Dto.State == ObjectState.Created ? -1 : Dto.Code)
                };

                // Smažeme záznam, pokud je to nutné.
                string xml = UniDataHelper.CreateXmlFromDto<FavoriteDto>(Dto, ObjectState.Deleted);
                // A null XML skips the step; the transaction is opened by the first step that has
                // work, so a save with nothing to do starts no transaction.
                if (xml != null)
                {
                    if (!da.IsInTransaction) da.BeginTransaction();
                    da.UniDataDelete(UserCode, xml);
                }

				xml = UniDataHelper.CreateXmlFromDto<FavoriteDto>(Dto, ObjectState.Created);
				if (xml != null)
				{
					if (!da.IsInTransaction) da.BeginTransaction();
					DataSet result = da.UniDataInsert(UserCode, xml);
					if (result == null || result.Tables.Count == 0)
						throw new ApplicationException("Save respons does not contains any data");

					EnumerableRowCollection<DataRow> enumerable = result.Tables[0].AsEnumerable();

					// The insert returns a key map; this favorite's row is found by table name and
					// the code it had before saving. Single throws if there is no matching row or
					// more than one, and the catch turns that into a rollback and an
					// InternalError.
					DataRow s = enumerable.Single(r => r["tabulka"].ToString().Equals("dms_Favorites") && (int)r["orig_kod"] == (int)Dto.Code);
					// Example: a new favorite starts with response.Code -1; if its map row has kod
					// 42, the code becomes 42 and the commit below follows.
					response.Code = (int)s["kod"];
				}

				#region Celkové uložení / commit, transakce
				if (da.IsInTransaction)
				{
					// A created favorite whose insert did not run keeps -1 and is rolled back;
					// deleting an existing favorite keeps its stored code and commits.
					if (response.Code > 0)
						da.CommitTransaction();
					else
						da.RollbackTransaction();
				}
				#endregion

                return response;
            }
            catch (Exception ex)
            {
                // Any failure undoes every step of this save, and the code follows the same -1
                // rule as the initial response.
                if (da.IsInTransaction) da.RollbackTransaction();
                return new SaveResultDto()
                {
                    Result = SaveResult.InternalError,
                    InternalError = ex.Message,
                    Code = (Dto.State == ObjectState.Created ? -1 : Dto.Code)
                };
            }
        }

        #endregion


        #endregion

        #endregion
        #region -- Nepodporováno --

        // Only loading and saving are offered; like DSSZakazka, the other members of DataObjectBase throw.
        public override bool GetIsValid(DmsDataAccess dataAccess)
        {
            throw new System.NotSupportedException();
        }

        public override object Clone()
        {
            throw new System.NotSupportedException();
        }

        public override bool Equals(Favorite other)
        {
            throw new System.NotSupportedException();
        }

        #endregion
    }
}
