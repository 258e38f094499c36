/*
 * Builds a last-visited record for a given user and inserts it into the database. CreateFromDto is
 * the only way in, since the constructor is private. Save opens a data access and hands it to
 * SaveInternal, which sends the DTO as XML and returns the key the database assigns.
 */
namespace Aldemex.Dms.DataLayer.DataObjects
{
    using System;
    using System.Data;
    using System.Linq;

    using Aldemex.Dms.DataLayer.DataAccess;
    using Aldemex.Dms.Shared;
    using Aldemex.Dms.Shared.DataTransferObjects;
    using Aldemex.Dms.Shared.Enums;

    public class LastVisited : DataObjectBase<DmsDataAccess, LastVisited, LastVisitedDto>
    {
        public int UserCode
        {
            get;
            private set;
        }

        private LastVisited(LastVisitedDto dto)
            : base(dto)
        {
        }

        /// <summary>
        /// UserCode is passed along with the insert, so it is set here and cannot change
        /// afterwards.
        /// </summary>
        public static LastVisited CreateFromDto(int userCode, LastVisitedDto dto)
        {
            var lastVisited = new LastVisited(dto) { UserCode = userCode };
            return lastVisited;
        }

        public override bool GetIsValid(DmsDataAccess dataAccess)
        {
            throw new NotImplementedException();
        }

        public override SaveResultDto Save(string connectionString)
        {
            using (var da = DmsDataAccess.CreateDataAccess(connectionString))
            {
                return this.SaveInternal(da);
            }
        }

        internal override SaveResultDto SaveInternal(DmsDataAccess da)
        {
            try { 
            if (Dto.State != ObjectState.New) throw new NotImplementedException();
            var result = new SaveResultDto { Result = SaveResult.Success, Code = -1};
            // Captured before any BeginTransaction call, so it tells whether the caller already
            // had a transaction; only a transaction opened here is committed or rolled back below.
            var ownsTransaction = !da.IsInTransaction;

                // A null document means there is nothing to insert: no call is made and the result
                // stays Success with code -1.
                var xDoc = UniDataHelper.CreateXmlFromDto(Dto, ObjectState.New);
                if (xDoc != null)
                {
                    if (!da.IsInTransaction) da.BeginTransaction();
                    var returnDs = da.UniDataInsert(UserCode, xDoc, "usp_lwc_unidata__dms_LastVisited_max_pocet");
                    if (returnDs == null || returnDs.Tables.Count == 0) throw new ApplicationException("Save respons does not contains any data");
                    var uniDataRowList = returnDs.Tables[0].AsEnumerable();
                    // The response holds one row per inserted record; the one for table
                    // dms_LastVisited whose orig_kod equals the DTO's code carries the new key in
                    // kod. For example, Dto.Code 7 and a row with orig_kod 7 and kod 42 yield Code
                    // 42. Zero or several matches make Single throw.
                    var row = uniDataRowList.Single(
                        r => r["tabulka"].ToString().Equals("dms_LastVisited") && (int)r["orig_kod"] == Dto.Code);
                    result.Code = (int)row["kod"];
                }

                if (ownsTransaction && da.IsInTransaction)
                {
                    // A positive new code commits; anything else rolls back. A caller's
                    // transaction is left to the caller.
                    if (result.Code > 0) { da.CommitTransaction(); }
                    else { da.RollbackTransaction(); }
                }

                return result;
            }
            catch (Exception ex)
            {
                // Unlike the success path, this rolls back any open transaction, including one the
                // caller began, and reports the failure as DbError with the exception message.
                if (da.IsInTransaction) da.RollbackTransaction();
                return new SaveResultDto
                {
                    Result = SaveResult.DbError,
                    InternalError = ex.Message,
                    Code = Dto.State == ObjectState.New ? -1 : Dto.Code
                };
            }
        }

        public override object Clone()
        {
            throw new NotImplementedException();
        }

        public override bool Equals(LastVisited other)
        {
            throw new NotImplementedException();
        }
    }
}
