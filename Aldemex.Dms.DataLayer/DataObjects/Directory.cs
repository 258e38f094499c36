using System;
using System.Linq;
using System.Data;
using System.Collections.Generic;

using Aldemex.Dms.DataLayer.DataAccess;
using Aldemex.Dms.Shared.DataTransferObjects;
using Aldemex.Dms.Shared.Enums;

namespace Aldemex.Dms.DataLayer.DataObjects
{
    /// <summary>
    /// A directory loaded or built from a DTO and saved through delete, update and insert XML in
    /// one transaction.
    /// </summary>
    public class Directory : DataObjectBase<DmsDataAccess, Directory, DirectoryDto>
    {
        #region -- Properties --

        // Rights copied from the parent are added to the DTO once per object.
        private bool inheritedRightsAdded;

        /// <summary>
		/// Identifikační kód uživatele.
		/// </summary>
        public int UserCode { get; private set; }

        #endregion

        #region -- Konstruktory --
        /// <summary>
        /// ctor
        /// </summary>
        /// <param name="dto"></param>
        public Directory(DirectoryDto dto)
            : base(dto)
        {
        }

        
        #endregion

        #region -- Static Methods --

        #region -- NAČÍTÁNÍ --
        /// <summary>
        /// Vytvoří instanci adresáře načtenou z databáze z daného kódu.
        /// </summary>
        /// <param name="userCode"></param>
        /// <param name="code"></param>
        /// <param name="connectionString"></param>
        /// <returns></returns>
        public static Directory GetByCode(int userCode, int? code, string connectionString)
        {
            using (DmsDataAccess da = DmsDataAccess.CreateDataAccess(connectionString))
            {
                return GetByCode(userCode, code, da);
            }
        }

        /// <summary>
        /// Reuses the caller's data access so the read can take part in an open transaction.
        /// </summary>
        internal static Directory GetByCode(int userCode, int? code, DmsDataAccess da)
        {
            DataSet ds = da.DirectoryGet(userCode, code);

            DirectoryDto dto = DtoHelper.CreateDirectoryDto(ds);
            return CreateFromDto(userCode, dto);
        }

        /// <summary>
        /// Vytvoří adresář pouze z dodaného dto.
        /// </summary>
        /// <param name="dto"></param>
        /// <returns></returns>
        public static Directory CreateFromDto(int userCode, DirectoryDto dto)
        {
            // UserCode is set only here; a Directory built with the public constructor keeps
            // UserCode at zero.
            Directory directory = new Directory(dto) { UserCode = userCode };
            return directory;
        }

		#endregion

        #region -- ULOŽENÍ --

        /// <summary>
        /// Save
        /// </summary>
        /// <param name="connectionString"></param>
        /// <returns></returns>
        public SaveResultDto SaveDirectoryRightsOnSubDirs(string connectionString)
        {
            using (DmsDataAccess da = DmsDataAccess.CreateDataAccess(connectionString))
            {
                return SaveDirectoryRightsOnSubDirs(da);
            }
        }

		/// <summary>
		/// Nastaví na sobě i u všech potomků daný příznak jestli je to na objektovou kategorii.
		/// </summary>
		/// <param name="userCode"></param>
		/// <param name="code"></param>
		/// <param name="connectionString"></param>
		/// <param name="state"></param>
		public static void SetOnChildrenIsObjectCategory(int userCode, int? code, string connectionString, bool state)
		{
			using (DmsDataAccess da = DmsDataAccess.CreateDataAccess(connectionString))
			{
				setOnChildrenIsObjectCategory(userCode, code, da, state);
			}
		}

        /// <summary>
        /// Save all within its unidata dataset ... 
        /// </summary>
        /// <param name="connectionString"></param>
        /// <returns></returns>
        public override SaveResultDto Save(string connectionString)
        {
            using (DmsDataAccess da = DmsDataAccess.CreateDataAccess(connectionString))
            {
                return SaveInternal(da);
            }
        }

        /// <summary>
        /// Save
        /// </summary>
        /// <param name="da"></param>
        /// <returns>Vrací výsledek uložení.</returns>
        internal override SaveResultDto SaveInternal(DmsDataAccess da)
        {
            // Steps run in a fixed order: delete, then update (with duplicate and non-empty
            // checks), then copy inherited rights, then insert. Any exception rolls back and
            // returns InternalError instead of throwing.
            try
            {
                // Příprava návratové struktury a kontrola, global transaction
                SaveResultDto response = new SaveResultDto() { Result = SaveResult.Success, Code = (Dto.State == ObjectState.Created ? -1 : Dto.Code) };

               
                // a) prvně smazat, pokud je označen k mazání
                string xml = UniDataHelper.CreateXmlFromDto<DirectoryDto>(Dto, ObjectState.Deleted);
                if (xml != null)
                {
                    if (!da.IsInTransaction) da.BeginTransaction();
                    da.UniDataDelete(UserCode, xml);
                }

                // ostatní operace
                xml = UniDataHelper.CreateXmlFromDto<DirectoryDto>(Dto, ObjectState.Updated);
                if (xml != null)
                {
                    if (checkDuplicity(da))
                    {
                        response.Result = SaveResult.Duplicity;
                    }
                    else
                    {
                        #region kontrola smazání 
                        // pokud mazáme directorz, je nutné zkontrolovat, jestli ještě nemá své podřízené
                        if (Dto.Deleted != null)
                        {
                            DirectoryContent dc = DirectoryContent.GetByCode(UserCode, Dto.Code, da);

                            if (dc.Dto.Directories.Count > 0 || dc.Dto.Documents.Count > 0)
                            {
                                response.Result = SaveResult.InternalError;
                                response.InternalError = "Directory contains some subdirectories or documents and can not be deleted.";
                                if (da.IsInTransaction) da.RollbackTransaction();
                                return response;
                            }
                        }
                        #endregion

                        #region UPDATE DIRECTORY
                        if (!da.IsInTransaction) da.BeginTransaction();
                        da.UniDataUpdate(UserCode, xml);
                        #endregion
                    }
                }

                // pokud vytváříme nyní nový adresář, zjistím si práva na něm od jeho předka a nakopíruju je do 
                // seznamu práv nově tvořeného adresáře (ze seznamu musím dát pryč vlastní práva jejichž owner je tvůrce adresáře)
                if (Dto.State == ObjectState.Created && !inheritedRightsAdded)
                {
                    // Rights are copied from the parent only for new directories; the creator's
                    // own rights are left out so they are not added twice.
                    Directory parent = Directory.GetByCode(this.UserCode, this.Dto.ParentCode, da);

                    List<DirectoryRightsDto> inheritedRights = parent.Dto.Rights.Where(X => X.User == null || X.User.Code != this.UserCode).ToList();
                    if (inheritedRights != null)
                    {
                        // Copied rights are marked Created so they go into the insert XML with the
                        // directory.
                        inheritedRights.ForEach(X => X.State = ObjectState.Created);
                        this.Dto.Rights.AddRange(inheritedRights);
                        inheritedRightsAdded = true;
                    }
                }

                xml = UniDataHelper.CreateXmlFromDto<DirectoryDto>(Dto, ObjectState.Created);
                if (xml != null)
                {
                    // For a new directory a duplicate name under the same parent blocks the
                    // insert; for an existing one the insert XML (such as new rights) is written
                    // even when the name check matches.
                    if (checkDuplicity(da) && Dto.State == ObjectState.Created)
                    {
                        response.Result = SaveResult.Duplicity;
                    }
                    else
                    {
                        if (!da.IsInTransaction) da.BeginTransaction();
                        DataSet result = da.UniDataInsert(UserCode, xml);
                        if (result == null || result.Tables.Count == 0)
                            throw new ApplicationException("Save respons does not contains any data");

                        if (Dto.State == ObjectState.Created)
                        {
                            EnumerableRowCollection<DataRow> enumerable = result.Tables[0].AsEnumerable();

                            // The insert response maps the temporary orig_kod to the real kod. For
                            // example, orig_kod -1 may map to kod 57, and 57 is returned to the
                            // caller.
                            DataRow s = enumerable.Single(r => r["tabulka"].ToString().Equals("dms_Directories") && (int)r["orig_kod"] == (int)Dto.Code);
                            response.Code = (int)s["kod"];
                        }
                    }
                }


                #region Celkové uložení / commit, transakce
                if (da.IsInTransaction)
                {
                    // Commits only with a non-negative code and a successful result; a duplicate
                    // name rolls back all changes of this save.
                    if (response.Code >= 0 && response.Result == SaveResult.Success)
                        da.CommitTransaction();
                    else
                        da.RollbackTransaction();
                }
                #endregion

                return response;
            }
            catch (Exception ex)
            {
                if (da.IsInTransaction) da.RollbackTransaction();
                return new SaveResultDto()
                {
                    Result = SaveResult.InternalError,
                    InternalError = ex.Message,
                    Code = (Dto.State == ObjectState.Created ? -1 : Dto.Code)
                };
            }
        }

        /// <summary>
        /// Uloží práva adresáře na jeho podadresáře.
        /// </summary>
        /// <param name="da"></param>
        /// <returns></returns>
        internal SaveResultDto SaveDirectoryRightsOnSubDirs(DmsDataAccess da)
        {
            // Sends all changed rights to the database so they are applied to the subdirectories,
            // in a transaction this method opens itself.
            SaveResultDto response = new SaveResultDto();
            DataSet ds = saveDirectoryRightsOnSubDirs_dataGet(); 

            // spustíme uložení v transakci
            da.BeginTransaction();
            try
            {
                // The rights table travels as DataSet XML; an empty response counts as a failure
                // and rolls back.
                DataSet result = da.SaveDirectoryRightsOnSubDirs(Dto.Code, ds.GetXml());
                if (result == null || result.Tables.Count == 0)
                    throw new ApplicationException("Save respons does not contains any data");

                response.Result = SaveResult.Success;
                da.CommitTransaction();
            }
            catch (Exception ex)
            {
                response.Result = SaveResult.InternalError;
                response.InternalError = ex.Message;
                da.RollbackTransaction();
            }
            return response;
        }

        // v dataSetu určeném pro uložení zejména předáváme zamýšlené akce na úrovni záznamu, které je nutné 
        // provést na jednotlivých právech
        private DataSet saveDirectoryRightsOnSubDirs_dataGet()
        {
            DataSet ds = new DataSet();
            DataTable table = new DataTable();
            ds.Tables.Add(table);

            table.Columns.Add("k_uzivatele", typeof(int));
            table.Columns.Add("cteni", typeof(bool));
            table.Columns.Add("zapis", typeof(bool));
            table.Columns.Add("mazani", typeof(bool));
            table.Columns.Add("admin", typeof(bool));
            table.Columns.Add("typ", typeof(Char));

            foreach (var dr in Dto.Rights.Where(X => X.State != ObjectState.NoChanged))
            {
                DataRow r = table.NewRow();

                // A right without a user is sent with user code -1.
                if (dr.User == null) r["k_uzivatele"] = -1;
                else r["k_uzivatele"] = dr.User.Code;

                r["cteni"] = dr.CanRead;
                r["zapis"] = dr.CanWrite;
                r["mazani"] = dr.CanDelete;
                r["admin"] = dr.IsAdmin;

                switch (dr.State)
                {
                    case ObjectState.Created:
                        r["typ"] = 'i';
                        break;
                    case ObjectState.Updated:
                        r["typ"] = 'u';
                        break;
                    case ObjectState.Deleted:
                        r["typ"] = 'd';
                        break;
                }

                table.Rows.Add(r);
            }

            return ds;
        }

        #endregion

        #endregion

        #region -- Private Methods --

        private bool checkDuplicity(DmsDataAccess da)
        {
            // A directory without a parent is checked with parent code 0, the default for int.
            return da.CheckDirectoryDuplicity(Dto.ParentCode ?? default(int), Dto.Code, Dto.Name);
        }

        // nastaví na všech adr. příznak is_objekt_kategorie daného uživatele
        private static void setOnChildrenIsObjectCategory(int userCode, int? code, DmsDataAccess da, bool state)
        {
            da.SetOnChildrenIsObjectCategory(userCode, code, state);
        }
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

        public override bool Equals(Directory other)
        {
            throw new System.NotSupportedException();
        }

        #endregion
    }
}
