/*
 * Wraps a document DTO for one user and loads, restores and saves it through DmsDataAccess. Saving
 * first checks for duplicate document names and version labels and reuses stored file extensions.
 * It then sends deleted, modified and new records as XML, in that order, starting a transaction on
 * the first non-empty batch. When a new version is inserted, the FinalizeFile event lets a
 * subscriber store the physical file. The handler's outcome either writes the storage path and
 * EXIF data back through a nested save on the same data access, or turns the result into an error.
 * The transaction commits only for an Ok result with a positive code and otherwise rolls back.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using Aldemex.Dms.DataLayer.DataAccess;
using Aldemex.Dms.Shared.DataTransferObjects;
using Aldemex.Dms.Shared.Enums;
using Aldemex.Dms.Shared.FileTransfer.Enums;

namespace Aldemex.Dms.DataLayer.DataObjects
{
    public class Document
        : DataObjectBase<DmsDataAccess, Document, DocumentDto>
    {
        /// <summary>
        /// The handler reports back by setting Result on the args, and on success also FilePath,
        /// FileName and ExifInfo, which SaveInternal then reads.
        /// </summary>
        public delegate void FinalizeFileHandler(object sender, FinalizeFileEventArgs args);

        /// <summary>
        /// Passed to every data access call that reads or writes the document. It is set only by
        /// GetByCode and CreateFromDto, so it stays 0 for objects built by
        /// GetDocumentDetailForCadds.
        /// </summary>
        public int UserCode { get; private set; }

        /// <summary>
        /// Raised only after a new version row was inserted; with no subscriber, the save skips
        /// finalization and records no storage path.
        /// </summary>
        public event FinalizeFileHandler FinalizeFile;

        private Document(DocumentDto dto)
            : base(dto)
        {
        }

        /// <summary>
        /// The data access is opened for this call only and disposed once the document is loaded.
        /// </summary>
        public static Document GetByCode(int userCode, int code,string connectionString)
        {
            using (DmsDataAccess da = DmsDataAccess.CreateDataAccess(connectionString))
            {
                return GetByCode(userCode, code, da);
            }
        }
        /// <summary>
        /// Also used by checkVersionsDuplicity to read the stored versions on the caller's already
        /// open data access.
        /// </summary>
        internal static Document GetByCode(int userCode, int code, DmsDataAccess da)
        {
            DataSet ds = da.DocumentGet(userCode, code);
            DocumentDto dto = DtoHelper.CreateDocumentDto(ds);
            Document item = new Document(dto) { UserCode = userCode };
            return item;
        }

        /// <summary>
        /// Builds the object without touching the database; updateStorageFileInfo uses it to save a
        /// reloaded document.
        /// </summary>
        public static Document CreateFromDto(int userCode, DocumentDto dto)
        {
            Document item = new Document(dto) { UserCode = userCode };
            return item;
        }

        /// <summary>
        /// No user code is set and no database is read; the DTO is built from the CADDS row alone.
        /// </summary>
        public static Document GetDocumentDetailForCadds(DocumentRowDto dto)
        {
             Document item = new Document(DtoHelper.CreateCaddsDocumentDetail(dto));
             return item;
        }
        public override bool GetIsValid(DmsDataAccess dataAccess)
        {
            throw new NotImplementedException();
        }

        /// <summary>
        /// Each call opens its own data access, so any transaction SaveInternal starts is confined
        /// to this call.
        /// </summary>
        public override SaveResultDto Save(string  connectionString)
        {
           
            using (DmsDataAccess da = DmsDataAccess.CreateDataAccess(connectionString))
            {
                return SaveInternal(da);
            }
        }

        public override object Clone()
        {
            throw new NotImplementedException();
        }

        public override bool Equals(Document other)
        {
            throw new NotImplementedException();
        }

        /// <summary>
        /// The call doesn't reload or change the in-memory DTO.
        /// </summary>
        public void RestoreDocument(string connectionString)
        {
            using (DmsDataAccess da = DmsDataAccess.CreateDataAccess(connectionString))
            {
                da.RestoreDocument(Dto.Code, Dto.DirectoryCode);
            } 
        }

        /// <summary>
        /// Returns a SaveResultDto instead of throwing: any exception rolls back an open
        /// transaction and becomes UnknownError carrying the exception message.
        /// </summary>
        internal override SaveResultDto SaveInternal(DmsDataAccess da)
        {
            try
            {
                // These keep their defaults unless a new version is inserted; they feed the
                // FinalizeFile event args.
                Boolean executeFinalizeFile = false;
                int savedVersionCode = 0;
                byte[] savedHash = new byte[0];
                bool savedExifInfo = false;

                // A duplicate stops the save before any transaction begins; the returned result
                // carries the per-version DuplicityError entries.
                SaveResultDto result = checkDuplicity(da);
                if (result.Result != SaveResult.Ok || result.UnderlyingRecordsSaveResults.Any(u => u.Result != SaveResult.Ok))
                    return result;

                // Runs before the XML is built so new versions point at already stored extensions
                // instead of inserting them again.
                checkNewExtensions(da);

                // a nejdříve smažeme všechny smazané záznamy
                string xml = UniDataHelper.CreateXmlFromDto(Dto, ObjectState.Deleted);
                if (xml != null)
                {
                    // The transaction begins lazily, so a DTO with no changes opens none and
                    // returns the duplicity check result as is.
                    if (!da.IsInTransaction)
                        da.BeginTransaction();
                    da.UniDataDelete(UserCode, xml);
                }

                // nyní dáme dohromady všechny dokumenty a jejich verze, které byly modifikovány
                xml = UniDataHelper.CreateXmlFromDto(Dto, ObjectState.Modified);
                if (xml != null)
                {
                    if (!da.IsInTransaction)
                        da.BeginTransaction();
                    da.UniDataUpdate(UserCode, xml);
                }

                // nakonec dáme dohromady všechny dokumenty a jejich verze, které byly přidané
                xml = UniDataHelper.CreateXmlFromDto(Dto, ObjectState.New);
                if (xml != null)
                {
                    if (!da.IsInTransaction)
                        da.BeginTransaction();
                    // Each row of the returned table pairs a table name (tabulka) with the code
                    // sent in the DTO (orig_kod) and the stored code (kod).
                    DataSet ds = da.UniDataInsert(UserCode, xml);
                    if (ds == null || ds.Tables.Count == 0)
                        throw new ApplicationException("Save respons does not contains any data");

                    // pokud byl dokument přidán, jeho kód nepochází z funkce uni datového zápisu
                    // je tedy nutné ho dohledat ve výsledném Ds
                    if (Dto.State == ObjectState.New)
                    {
                        var enu = ds.Tables[0].AsEnumerable();
                        // Single throws unless exactly one row matches, and the catch below turns
                        // that into UnknownError with rollback.
                        var row = enu.Single(r => r["tabulka"].ToString()
                            .Equals("dms_Documents") && (int)r["orig_kod"] == Dto.Code);
                        result.Code = (int)row["kod"];
                    }

                    // pokud měla nějaká Verze stav New
                    // pak zanalyzuj data z Ds, ktetá jsou navrácena do proměnné result
                    // a doplnit kódy předaných verzí
                    // Zároveń zjistiť, zda bylo provedeno ukládnáí souboru
                    if (Dto.Versions.Any(v => v.State == ObjectState.New))
                    {
                        // The Single lookup below allows only one new version per save; with two,
                        // it throws and the whole save rolls back.
                        executeFinalizeFile = true;

                        // nalez dto verze, ktera je ve stavu new
                        VersionDto version = Dto.Versions.Single(v => v.State == ObjectState.New);

                        // Example: a new version sent with code -3 matches the dms_DocVersions row
                        // whose orig_kod is -3, and that row's kod, say 812, becomes
                        // savedVersionCode.
                        var enu = ds.Tables[0].AsEnumerable();
                        var row = enu.Single(r => r["tabulka"].ToString()
                            .Equals("dms_DocVersions") && (int)r["orig_kod"] == version.Code);

                        savedVersionCode = (int)row["kod"];
                        // dohledni odpovídající SaveResult a uprav Code
                        var saveResult = result.UnderlyingRecordsSaveResults.Single(v => v.Code == version.Code);
                        saveResult.Code = savedVersionCode;

                        savedHash = version.Hash;
                        // Only JPG and JPEG set the EXIF flag; the extension is upper-cased before
                        // the lookup.
                        savedExifInfo = formatsWithExif.Contains(version.Extension.Extension.ToUpper());
                    }
                }

                // to definitivní save se nehraje do DB, ale na úložiště
                if (executeFinalizeFile && FinalizeFile != null)
                {
                    FinalizeFileEventArgs args = new FinalizeFileEventArgs(
                        result.Code, savedVersionCode, savedHash, savedExifInfo);
                    // The handler runs synchronously while the transaction is still open.
                    FinalizeFile(this, args); // save fyzického souboru na Storage

                    // A Result value not named in these cases leaves result unchanged.
                    switch (args.Result)
                    {
                        case FinalizeResult.Ok:
                            // Writes the storage path, file name and EXIF data to the version
                            // through a nested save; a failure there throws and ends in rollback.
                            updateStorageFileInfo(da, result.Code, savedVersionCode, args.FilePath,
                                args.FileName, args.ExifInfo);
                            break;

                        // Each storage error becomes UnknownError, which makes the step below roll
                        // back the inserted rows.
                        case FinalizeResult.ErrorFileAlreadyExists:
                            result.Result = SaveResult.UnknownError;
                            result.InternalError = "Error saving file to storage; file already exists.";
                            break;

                        case FinalizeResult.ErrorFileNotFound:
                            result.Result = SaveResult.UnknownError;
                            result.InternalError = "Error saving file to storage; file not found.";
                            break;

                        case FinalizeResult.ErrorStorageFull:
                            result.Result = SaveResult.UnknownError;
                            result.InternalError = "Error saving file to storage; storage is full.";
                            break;

                        case FinalizeResult.ErrorInternal:
                            result.Result = SaveResult.UnknownError;
                            result.InternalError = args.InternalError;
                            break;
                    }
                }

                // For a new document, result.Code stays -1 unless the insert mapping supplied the
                // stored code. For example, a new document stored as kod 57 with an Ok result
                // commits, while an update with a FinalizeFile error rolls back.
                if (da.IsInTransaction)
                {
                    if (result.Code > 0 && result.Result == SaveResult.Ok)
                        da.CommitTransaction();
                    else
                        da.RollbackTransaction();
                }

                return result;
            }
            catch (Exception ex)
            {
                if (da.IsInTransaction)
                    da.RollbackTransaction();

                // Code -1 marks a new document that was not saved; an existing document reports
                // its own code.
                return new SaveResultDto
                {
                    Result = SaveResult.UnknownError,
                    InternalError = ex.Message,
                    Code = (Dto.State == ObjectState.New) ? -1 : Dto.Code
                };
            }
        }

        /// <summary>
        /// Reloads the just-saved document so it carries stored codes, sets the destination file
        /// and path, marks old EXIF entries Deleted, adds the new one, then saves the version as
        /// Modified.
        /// </summary>
        private void updateStorageFileInfo(DmsDataAccess da, int documentCode, int versionCode, 
            String filePath, String fileName, ExifInfoDto exifInfo)
        {
            DataSet ds = da.DocumentGet(UserCode, documentCode);
            DocumentDto doc = DtoHelper.CreateDocumentDto(ds);
            VersionDto version = doc.Versions.Single(v => v.Code == versionCode);
            version.DestinationFile = fileName;
            version.DestinationPath = filePath;

            if (exifInfo != null)
            {
                if (version.ExifInfos.Count > 0)
                {
                    foreach (ExifInfoDto info in version.ExifInfos)
                        info.State = ObjectState.Deleted;
                }
                version.ExifInfos.Add(exifInfo);
            }

            version.State = ObjectState.Modified;
            Document savedDoc = CreateFromDto(UserCode, doc);
            // The nested SaveInternal also runs its own commit-or-rollback step on this same data
            // access.
            SaveResultDto nestedResult = savedDoc.SaveInternal(da);
            // Throwing instead of returning lets the caller's catch roll back and report the
            // error.
            if (nestedResult.Result != SaveResult.Ok || nestedResult.UnderlyingRecordsSaveResults.Any(u => u.Result != SaveResult.Ok))
                throw new ApplicationException(nestedResult.InternalError ?? "Error saving storage file info.");
        }

        // doplní přípomnou koncovku dokumentu v letu tak, aby se mohla uložit
        // do proměnné Dto 
        private void checkNewExtensions(DmsDataAccess da)
        {
            // Only versions whose extension is marked New are checked; if there are none, the
            // extension list isn't loaded.
            List<VersionDto> newVersionList = Dto.Versions.Where(v => v.Extension.State == ObjectState.New).ToList();

            if (newVersionList.Count == 0)
                return;

            // načteme si existující přípony
            ExtensionCollection extensions = ExtensionCollection.Get(da);

            foreach (var newVersion in newVersionList)
            {
                // The match ignores case, so "pdf" reuses a stored "PDF". SingleOrDefault throws
                // if two stored entries differ only in case. A version with no match keeps its New
                // extension so it gets inserted.
                ExtensionDto existingExtension = extensions.DtoList.Items.SingleOrDefault(e =>                     
                    e.Extension.Equals(newVersion.Extension.Extension, StringComparison.OrdinalIgnoreCase));

                if (existingExtension == null)
                    continue;

                newVersion.Extension = existingExtension;
            }
        }

        /// <summary>
        /// Upper-case extensions whose new versions are flagged to the storage handler as carrying
        /// EXIF data.
        /// </summary>
        private static readonly string[] formatsWithExif = { "JPG","JPEG"};

        /// <summary>
        /// Builds the initial save result, which later steps update rather than replace. The
        /// document entry is DuplicityError when the name clashes in its directory. Each new or
        /// modified version gets one child entry recording a clashing version label.
        /// </summary>
        private SaveResultDto checkDuplicity(DmsDataAccess da)
        {
            SaveResultDto result = new SaveResultDto
            {
                Result = checkDocumentDuplicity(da) ? SaveResult.DuplicityError : SaveResult.Ok,
                Code = (Dto.State == ObjectState.New) ? -1 : Dto.Code,
                UnderlyingRecordsSaveResults = new List<SaveResultDto>()
            };

            List<VersionDto> list = Dto.Versions
                .Where(v => v.State == ObjectState.New || v.State == ObjectState.Modified)
                .ToList();

            foreach (VersionDto version in list)
            {
                if (version != null)
                {
                    result.UnderlyingRecordsSaveResults.Add(new SaveResultDto
                    {
                        Result = checkVersionsDuplicity(da, version) ? SaveResult.DuplicityError : SaveResult.Ok,
                        Code = version.Code
                    });
                }
            }

            return result;

        }

        private bool checkDocumentDuplicity(DmsDataAccess da)
        {
            // A null DirectoryCode is sent as 0.
            return da.CheckDocumentDuplicity(Dto.DirectoryCode ?? 0, Dto.Code, Dto.Name);
        }

        private bool checkVersionsDuplicity(DmsDataAccess da, VersionDto version)
        {
            // A new document has no stored versions to clash with.
            if (Dto.State == ObjectState.New)
            {
                return false;
            }

            // Labels compare ignoring case and the version's own code is excluded. For example,
            // version 5 relabelled "b" clashes with stored version 6 labelled "B", but not with
            // itself.
            var doc = GetByCode(UserCode, Dto.Code, da);

            return doc.Dto.Versions.Any(v =>
                v.Code != version.Code && 
                v.Version.Equals(version.Version, StringComparison.InvariantCultureIgnoreCase));
        }
    }
}
