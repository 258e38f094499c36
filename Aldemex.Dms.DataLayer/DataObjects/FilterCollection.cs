/*
 * Loads and saves one user's document filters. Get reads all of the user's filters from the
 * database, and CreateFromList wraps a list built elsewhere. SaveInternal writes each changed
 * filter in its own transaction and returns one SaveResultDto per filter, so a failing filter is
 * rolled back without undoing filters committed before it. Before any write, the filter's name is
 * checked against the filters the user already has in the database.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using Aldemex.Dms.DataLayer.DataAccess;
using Aldemex.Dms.Shared.DataTransferObjects;

namespace Aldemex.Dms.DataLayer.DataObjects
{
    public class FilterCollection : DataCollectionBase<FilterDto>
    {
        /// <summary>
        /// Used both to load the user's existing filters for the name check and as the user passed
        /// to the UniData delete, update and insert calls.
        /// </summary>
        public int UserCode { get; set; }
       
        /// <summary>
        /// Ctor
        /// </summary>
        private FilterCollection()
        {
        }

        /// <summary>
        /// Vytvori kolekci.
        /// </summary>
        /// <param name="userCode">Kod uzivatele.</param>
        /// <param name="filters">List filtru.</param>
        public static FilterCollection CreateFromList(int userCode, FilterDtoList filters)
        {
            return new FilterCollection { UserCode = userCode, DtoList = filters };
        }

        /// <summary>
        ///  Ziskani objektu dle id uzivatele.
        /// </summary>
        /// <param name="connectionString">Connection string pro pripojeni k databazi.</param>
        /// <param name="userCode">Kod uzivatele.</param>
        /// <returns>FilterCollection.</returns>
        public static FilterCollection Get(string connectionString, int userCode)
        {
            FilterCollection res = new FilterCollection();
            using (DmsDataAccess da = DmsDataAccess.CreateDataAccess(connectionString))
            {
                DataSet ds = da.FiltersGet(userCode);
                res.DtoList = DtoHelper.CreateFilterDtoList(ds);
            }
            return res;
        }

        /// <summary>
        /// Ulozeni ctenim/zapisem/mazanim.
        /// </summary>
        /// <param name="connectionString">Connection string pro pripojeni k databazi.</param>
        public List<SaveResultDto> Save(string connectionString)
        {
            using (DmsDataAccess da = DmsDataAccess.CreateDataAccess(connectionString))
            {
                return SaveInternal(da);
            }
        }

        /// <summary>
        /// Ulozeni ctenim/zapisem/mazanim.
        /// </summary>
        /// <param name="da">DataAccess.</param>
        internal List<SaveResultDto> SaveInternal(DmsDataAccess da)
        {
            List<SaveResultDto> results = new List<SaveResultDto>();            
            // Filters in any other state are skipped and get no entry in the result list; the
            // results follow the order of the filters that are processed.
            foreach (FilterDto dto in DtoList.Items.Where(X => X.State == Shared.Enums.ObjectState.Deleted || X.State == Shared.Enums.ObjectState.Update || X.State == Shared.Enums.ObjectState.New))
            {
                SaveResultDto saveNoError = new SaveResultDto { Result = Shared.Enums.SaveResult.NoError };
                // A transaction is opened per filter. If the caller already had one open, the
                // first filter joins it, and the commit or rollback below ends it.
                if (!da.IsInTransaction)
                    da.BeginTransaction();                
                try
                {
                    if (checkDuplicity(da, dto.FilterName, dto.Code, UserCode))
                    {
                        saveNoError.Result = Shared.Enums.SaveResult.DuplicityName;
                        // The continue still runs the finally block, so the DuplicityName result
                        // is added and, since it is not NoError, the transaction is rolled back.
                        continue;
                    }
                    string xml = null;
                    //Oznacenych pro smazani smaznu
                    xml = UniDataHelper.CreateXmlFromDto(dto, Shared.Enums.ObjectState.Deleted);
                    if (xml != null)
                        saveNoError.Code = da.UniDataDelete(UserCode, xml);
                    //Vse ostatni se updatuji
                    xml = UniDataHelper.CreateXmlFromDto(dto, Shared.Enums.ObjectState.Update);
                    if (xml != null)
                        saveNoError.Code = da.UniDataUpdate(UserCode, xml);
                    //Nove filtry vlozim
                    xml = UniDataHelper.CreateXmlFromDto(dto, Shared.Enums.ObjectState.New);
                    if (xml != null)
                    {
                        DataSet ds = da.UniDataInsert(UserCode, xml);
                        if (ds == null || ds.Tables.Count == 0)
                            throw new ApplicationException("Save respons does not contains any data");
                        EnumerableRowCollection<DataRow> rowsRes = ds.Tables[0].AsEnumerable();
                        //Ziskam novy kod a nastavim ho do vysledku
                        DataRow row = rowsRes.Single(r => r["tabulka"].ToString().Equals("dms_DocFilters") && (int)r["orig_kod"] == dto.Code);
                        // Only the result carries the new database code; the DTO in DtoList keeps
                        // its old code.
                        saveNoError.Code = (int)row["kod"];
                    }
                }
                catch (Exception ex)
                {
                    saveNoError.Result = Shared.Enums.SaveResult.InternalError;
                    saveNoError.InternalError = ex.Message;
                }
                finally
                {
                    results.Add(saveNoError);
                    if (da.IsInTransaction)
                    {
                        // Only a NoError result is committed, while duplicates and exceptions are
                        // rolled back.
                        if (saveNoError.Result == Shared.Enums.SaveResult.NoError)
                            da.CommitTransaction();
                        else
                            da.RollbackTransaction();
                    }
                }
            }
            return results;
        }
        /// <summary>
        /// Metoda kontrola jestli v DB uz neni filtr s tymto jmenem.
        /// </summary>
        private bool checkDuplicity(DmsDataAccess da, string filterName, int dtoCode, int userCode)
        {            
            // Reloads all of the user's filters on every call, so each saved filter costs one
            // extra read inside its transaction.
            FilterDtoList dtolist = DtoHelper.CreateFilterDtoList(da.FiltersGet(userCode));
            // The comparison is an exact, case-sensitive string match, and the filter's own code
            // is excluded so it can be updated under its current name.
            return dtolist.Items.Any(X => X.FilterName.Equals(filterName) && X.Code != dtoCode);
        }
    }
}
