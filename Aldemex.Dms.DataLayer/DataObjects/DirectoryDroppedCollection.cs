using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using Aldemex.Dms.DataLayer.DataAccess;
using Aldemex.Dms.Shared.DataTransferObjects;
using Aldemex.Dms.Shared.Enums;

namespace Aldemex.Dms.DataLayer.DataObjects
{
    /// <summary>
    /// Saves a dropped directory tree one level at a time. Items with negative codes are unsaved.
    /// Each pass saves the siblings under one already-saved parent and then renumbers their
    /// children, so the next level finds a non-negative parent.
    /// </summary>
    public class DirectoryDroppedCollection : DataCollectionBase<DirectoryDto>
    {
        private int UserCode { get; set; }
        private int? ParentCode { get; set; }
        /// <summary>
        /// Maps each negative code to its database code. This includes codes merged into an
        /// existing directory with the same name. It is passed to DirectoryDroppedCollectionSaved.
        /// </summary>
        private Dictionary<int, int> Codes { get; set; }
        private List<DirectoryDto> DirectoriesInLevel { get; set; }
        /// <summary>
        /// Database codes of existing directories that a dropped directory was merged into. Once
        /// this list is non-empty, only children of these directories are checked for duplicate
        /// names.
        /// </summary>
        private List<int> DuplicateCodes { get; set; }
        //Minimalni zaporny ID
        private static int MinID = -10000;
        //Pole vsech zapornych ID
        private List<int> MinIDs = new List<int>();
        
        public delegate void DirectoryDroppedCollectionSavedHandler(object sender, Dictionary<int, int> codes);
        public event DirectoryDroppedCollectionSavedHandler DirectoryDroppedCollectionSaved;

        /// <summary>
        /// Ctor
        /// </summary>
        private DirectoryDroppedCollection() { }
        /// <summary>
        /// Vytvori kolekci.
        /// </summary>
        /// <param name="userCode">Kod uzivatele. S temto pravy se ulozi adresare.</param>
        /// <param name="directories">List adresaru.</param>
        public static DirectoryDroppedCollection CreateFromList(int userCode, DirectoryDtoList directories)
        {
            // The list is held, not copied, so setCodes rewrites codes and parent codes in the
            // caller's DTOs.
            return new DirectoryDroppedCollection { UserCode = userCode, DtoList = directories };
        }
        /// <summary>
        /// Ulozeni ctenim/zapisem/mazanim.
        /// </summary>
        public bool Save(string connectionString)
        {
            using (DmsDataAccess da = DmsDataAccess.CreateDataAccess(connectionString))
            {
                return SaveInternal(da);
            }
        }

        /// <summary>
        /// Returns false on any exception after rolling back. The event is raised only on success.
        /// </summary>
        internal bool SaveInternal(DmsDataAccess da)
        {
            //Plnime dictionary puvodniho a noveho ID
            Codes = new Dictionary<int, int>();
            //Plnime pole ID adresaru se sejnymi nazvy, aby se ukladaly postupne.
            DuplicateCodes = new List<int>();
            //Pro kontrolu duplicity
            if (!da.IsInTransaction)
                da.BeginTransaction();
            //DataTable obsahujici jenom ID a jmeno pro kontrolu na sejne.
            DataSet ds = new DataSet();
            DataTable dt = new DataTable();
            dt.Columns.Add("kod", typeof(int));
            dt.Columns.Add("nazev", typeof(string));
            ds.Tables.Add(dt);
            try
            {

                // The loop runs until no item has a negative code. If an item's parent is never
                // saved or merged, setNextLevel finds nothing and First() throws, which ends in a
                // rollback.
                do
                {
                    //Vyberu z DtoList jen ty adresare, ktere se budou ukladat
                    setNextLevel();
                    dt.Clear();
                    if (DuplicateCodes.Count == 0)
                    {
                        //Naplnime pomocne DataTable
                        foreach (var item in DirectoriesInLevel)
                        {
                            DataRow newRow = dt.NewRow();
                            newRow["kod"] = item.Code;
                            newRow["nazev"] = item.Name;
                            dt.Rows.Add(newRow);
                        }
                    }
                    else //Jsou ulozene ID se sejnymi jmeny
                    {
                        // Items whose ParentCode is null are compared as 0.
                        foreach (var item in DirectoriesInLevel.Where(X => DuplicateCodes.Contains(X.ParentCode ?? 0)))
                        {
                            DataRow newRow = dt.NewRow();
                            newRow["kod"] = item.Code;
                            newRow["nazev"] = item.Name;
                            dt.Rows.Add(newRow);
                        }
                    }
                    if (dt.Rows.Count > 0)
                    {
                        // This may remove items from DirectoriesInLevel and renumber them. That is
                        // why the count is checked again below, instead of being read once.
                        checkDuplicity(da, ds.GetXml());
                    }
                    //Pokud obsahuje nejake adresare, ulozime je
                    if (DirectoriesInLevel.Count > 0)
                    {
                        //Nactu z db adresar, ze ktereho se udelal drag&drop, kvuli jeho pravum
                        var parent = Directory.GetByCode(UserCode, DirectoriesInLevel.First().ParentCode, da);
                        //Najdu prava adresare mimo prava uzivatele
                        var rights = parent.Dto.Rights.Where(X => X.User == null || !X.User.Code.Equals(UserCode)).ToList();

                        if (rights != null)
                        {
                            foreach (var item in DirectoriesInLevel)
                            {
                                foreach (var right in rights)
                                {
                                    // Each copied right gets a fresh negative code so it counts as
                                    // unsaved. MinID is static, so the numbering goes on across
                                    // instances. For example, -10000 is followed by -10001, then
                                    // -10002.
                                    var thisRight = new DirectoryRightsDto(MinID, ObjectState.New, "") { CanDelete = right.CanDelete, CanRead = right.CanRead, CanWrite = right.CanWrite, IsAdmin = right.IsAdmin, Path = right.Path, User = right.User };
                                    item.Rights.Add(thisRight);
                                    MinIDs.Add(MinID);
                                    MinID = MinIDs.Min() - 1;
                                }
                            }

                        }
                        string xml = UniDataHelper.CreateXmlFromList(DirectoriesInLevel);

                        if (xml != null)
                        {
                            DataSet responseDs = da.UniDataInsert(UserCode, xml);

                            if (responseDs == null || responseDs.Tables.Count == 0)
                                throw new ApplicationException("Save respons does not contains any data");
                            // Only rows for directories are used. Each one links the old negative
                            // code to the new database code, and setCodes then moves the children
                            // under it.
                            foreach (DataRow row in responseDs.Tables[0].AsEnumerable().Where(X => X["tabulka"].Equals("dms_Directories")))
                            {
                                int newCode = DataHelper.ValueToInt32(row["kod"]).Value;
                                int oldCode = DataHelper.ValueToInt32(row["orig_kod"]).Value;
                                setCodes(oldCode, newCode);
                            }

                        }
                    }
                } while (DtoList.Items.Any(X => X.Code < 0));

            }
            catch (Exception)
            {
                if (da.IsInTransaction)
                    da.RollbackTransaction();
                return false;
            }
            finally
            {
                // This runs after the catch as well, but the rollback has already ended the
                // transaction by then. A transaction opened by the caller is committed here too.
                if (da.IsInTransaction)
                    da.CommitTransaction();
            }
            if (DirectoryDroppedCollectionSaved != null)
                DirectoryDroppedCollectionSaved(this, Codes);
            return true;
        }
        /// <summary>
        /// Nastavuje properties podle DtoList.Items.
        /// </summary>
        private void setNextLevel()
        {
            // The candidates are unsaved items whose parent is already saved (the code is not
            // negative). The whole level is the siblings that share the first candidate's parent.
            var next = DtoList.Items.Where(X => X.Code < 0 && (X.ParentCode ?? 0) >= 0).ToList();
            ParentCode = next.First().ParentCode;
            DirectoriesInLevel = next.Where(X => X.ParentCode == ParentCode).ToList();
        }
        /// <summary>
        /// Kontroluje, zda nema stejne jmeno zadny existujici adresar v ParentCode.
        /// </summary>
        private void checkDuplicity(DmsDataAccess da, string xml)
        {
            if (!string.IsNullOrWhiteSpace(xml))
            {
                //V DataPack muze byt (vyjimecne) error, nebudeme to resit zde
                DataSet ds = da.CheckDirectoriesDuplicity(UserCode, ParentCode ?? 0, xml);
                // The database returns the pairs (existing code, dropped code) for names that
                // already exist under ParentCode. Those dropped directories are not inserted. They
                // take the existing code.
                if (ds != null && ds.Tables.Count > 0 && ds.Tables["dir_duplicity"].Rows.Count > 0)
                {
                    //Smazeme adresare, ktere uz jsou ulozene
                    foreach (DataRow row in ds.Tables["dir_duplicity"].Rows)  //Vrati kody ulozenych a jim odpovidajicim duplicitnim
                    {
                        int dbKod = DataHelper.ValueToInt32(row["dbKod"]).Value;
                        int oldKod = DataHelper.ValueToInt32(row["oldKod"]).Value;
                        // If the code is not found, SingleOrDefault gives null and Remove does
                        // nothing.
                        DirectoriesInLevel.Remove(DirectoriesInLevel.SingleOrDefault(X => X.Code == oldKod));
                        DuplicateCodes.Add(dbKod);
                        setCodes(oldKod, dbKod);
                    }
                }
            }
        }
        /// <summary>
        /// Nastavuje nove ID pro ulozeny objekt a jeho deti, pokud nejaky ma.
        /// </summary>
        private void setCodes(int oldKod, int newKod)
        {
            // The item with oldKod must exist. Otherwise the null result throws. Children are
            // moved to the new code here so a later level can be selected.
            DtoList.Items.SingleOrDefault(X => X.Code == oldKod).Code = newKod;
            DtoList.Items.Where(X => X.ParentCode == oldKod).ToList().ForEach(X => X.ParentCode = newKod);
            // If the same old code is mapped twice, Dictionary.Add throws.
            Codes.Add(oldKod, newKod);
        }
    }
}
