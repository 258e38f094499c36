/*
 * Saves a document message for a user by sending its DTO as XML in up to three passes, deletions,
 * then updates, then inserts, inside one transaction. Save opens a data access and delegates to
 * SaveInternal, which can also join a transaction the caller already opened. A failure at any step
 * becomes a DbError result.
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

    public class Message : DataObjectBase<DmsDataAccess, Message, MessageDto>
    {
        public int UserCode { get; private set; }

        public Message(MessageDto dto)
            : base(dto)
        {
        }

        public static Message CreateFromDto(int userCode, MessageDto dto)
        {
            var message = new Message(dto) { UserCode = userCode };
            return message;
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
            // Set only when this method opened the transaction, so a caller's transaction is never
            // committed or rolled back on the success path.
            var dataTransactionBegun = false;
            try
            {
                // An existing message keeps its own code as the result; a new one starts at -1 and
                // only gets a positive code from the insert response.
                var result = new SaveResultDto { Result = SaveResult.Success, Code = Dto.State == ObjectState.New ? -1 : Dto.Code };

                // Each pass builds XML for one object state and is skipped when the helper returns
                // null; the transaction is opened by whichever pass runs first.
                var xDoc = UniDataHelper.CreateXmlFromDto(Dto, ObjectState.Deleted);
                if (xDoc != null)
                {
                    if (!da.IsInTransaction)
                    {
                        da.BeginTransaction();
                        dataTransactionBegun = true;
                    }
                    da.UniDataDelete(UserCode, xDoc);
                }

                xDoc = UniDataHelper.CreateXmlFromDto(Dto, ObjectState.Modified);
                if (xDoc != null)
                {
                    if (!da.IsInTransaction)
                    {
                        da.BeginTransaction();
                        dataTransactionBegun = true;
                    }
                    da.UniDataUpdate(UserCode, xDoc);
                }

                xDoc = UniDataHelper.CreateXmlFromDto(Dto, ObjectState.New);
                if (xDoc != null)
                {
                    if (!da.IsInTransaction)
                    {
                        da.BeginTransaction();
                        dataTransactionBegun = true;
                    }
                    var returnDs = da.UniDataInsert(UserCode, xDoc);
                    if (returnDs == null || returnDs.Tables.Count == 0) throw new ApplicationException("Save respons does not contains any data");
                    var uniDataRowList = returnDs.Tables[0].AsEnumerable();
                    // The new key is taken from the response row for table dms_DocMessages whose
                    // orig_kod matches the DTO's code. Single throws on zero or several matches,
                    // which lands in the catch block.
                    var row = uniDataRowList.Single(r => r["tabulka"].ToString().Equals("dms_DocMessages") && (int)r["orig_kod"] == Dto.Code);
                    result.Code = (int)row["kod"];
                }

                // A positive code commits. A modified message with code 15 keeps 15 and commits. A
                // new message whose insert XML was null keeps -1, so any delete or update work
                // done here is rolled back.
                if (da.IsInTransaction & dataTransactionBegun)
                {
                    if (result.Code > 0) { da.CommitTransaction(); }
                    else { da.RollbackTransaction(); }
                }

                return result;
            }
            catch (Exception ex)
            {
                // Rolls back any open transaction, including one the caller began.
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

        public override bool Equals(Message other)
        {
            throw new NotImplementedException();
        }
    }
}
