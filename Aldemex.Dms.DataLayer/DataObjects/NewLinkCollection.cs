/*
 * Saves a batch of new document links for one user in a single transaction and returns a
 * SaveResultDto for each processed link, in list order. CreateFromList wraps a NewLinkDtoList
 * together with the user code. SaveInternal inserts each created link as UniData XML, after first
 * checking that the document isn't already linked to the same entity. The commit or rollback is
 * decided once, after the loop.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using Aldemex.Dms.Shared.DataTransferObjects;
using Aldemex.Dms.DataLayer.DataAccess;
using Aldemex.Dms.Shared.Enums;
using System.Data;

namespace Aldemex.Dms.DataLayer.DataObjects
{
    public class NewLinkCollection : DataCollectionBase<NewLinkDto>
    {
        #region -- Properties --

        /// <summary>
        /// Serves as the user for each insert and for the duplicate lookup, so it must be set
        /// before saving.
        /// </summary>
        public int UserCode { get; set; }

        #endregion

        #region -- Ctors --

        /// <summary>
        /// Ctor
        /// </summary>
        private NewLinkCollection()
        {
        }

        #endregion

        #region -- Methods --

        #region Create static

        /// <summary>
        /// Vytvoří kolekci z NewLinkDtoList, prakticky tím piprajuje metodu Save k dalšímu použití 
        /// </summary>
        /// <param name="userCode"></param>
        /// <param name="newLinks"></param>
        /// <returns></returns>
        public static NewLinkCollection CreateFromList(int userCode, NewLinkDtoList newLinks)
        {
            NewLinkCollection collection = new NewLinkCollection()
            {
                UserCode = userCode,
                DtoList = newLinks
            };
            return collection;
        }

        #endregion

        #region Ukládání

        /// <summary>
        /// Save
        /// </summary>
        /// <param name="connectionString"></param>
        /// <returns></returns>
		public List<SaveResultDto> Save(string connectionString)
		{
			using (DmsDataAccess da = DmsDataAccess.CreateDataAccess(connectionString))
			{
				return SaveInternal(da);
			}
		}

        internal List<SaveResultDto> SaveInternal(DmsDataAccess da)
        {
            List<SaveResultDto> resultCollection = new List<SaveResultDto>();
            // If the caller's data access is already in a transaction, this method still commits
            // or rolls it back at the end.
            if (!da.IsInTransaction) da.BeginTransaction();

            foreach (var newLink in this.DtoList.Items)
            {
                // The result is added before any work, so every link the loop reaches has an entry
                // even when it is skipped.
                SaveResultDto result = new SaveResultDto();
                result.Result = SaveResult.Success;
                result.Code = newLink.Code;
                resultCollection.Add(result);

                try
                {
                    // Links in any other state keep Success and their current code.
                    if (newLink.State != ObjectState.Created) continue;

                    // Example: with RecordCode 10, TableCode 3 and DocumentCode 7, the link counts
                    // as a duplicate if document 7 is already referenced by entity 10 of type 3,
                    // and then nothing is inserted.
                    if (checkDuplicity(da, newLink.RecordCode, newLink.TableCode, newLink.DocumentCode))
                    {
                        result.Result = SaveResult.Duplicity;
                        continue;
                    }
                    

                    String xml = UniDataHelper.CreateXmlFromDto<NewLinkDto>(newLink, ObjectState.Created);
                    if (xml != null)
                    {
                        DataSet result1 = da.UniDataInsert(this.UserCode, xml);
                        if (result1 == null || result1.Tables.Count == 0)
                            throw new ApplicationException("Save respons does not contains any data");

                        EnumerableRowCollection<DataRow> enumerable = result1.Tables[0].AsEnumerable();
                        // The key map row is matched on table dms_DocLinks and the link's code
                        // before saving; its kod becomes the reported code.
                        DataRow s = enumerable.Single(r => r["tabulka"].ToString().Equals("dms_DocLinks") && (int)r["orig_kod"] == (int)newLink.Code);
                        result.Code = (int)s["kod"];
                    }
                }
                catch (Exception ex)
                {
                    // The first failure rolls back the whole batch, including links already
                    // inserted, and returns at once, so later links get no result.
                    if (da.IsInTransaction) da.RollbackTransaction();
                    result.Result = SaveResult.InternalError;
                    result.InternalError = ex.Message;
                    return resultCollection;
                }
            }

            // Commits when every result holds a positive code or is a skipped duplicate; any other
            // link still holding a non-positive code rolls back the entire batch.
            if (da.IsInTransaction)
            {
                if (resultCollection.All(r => r.Code > 0 || r.Result == SaveResult.Duplicity))
                     da.CommitTransaction();
                else
                     da.RollbackTransaction();
            }
            return resultCollection;
        }

        #endregion

        // zjistí jestli existuje vazba se stejným objektem a dokumentem
        private bool checkDuplicity(DmsDataAccess da, int entityCode, int entityType, int documentCode)
        {
            DocumentRowCollection linkedDocs = DocumentRowCollection.GetByReference(UserCode, entityCode, entityType, false, da);
            return (linkedDocs.DtoList.Items.Any(l => (int)l.Code == documentCode));
        }
        #endregion
    }
}
