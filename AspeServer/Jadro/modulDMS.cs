using System;
using System.Collections.Generic;
using System.Linq;
using AspeServer.Interface;
using AspeServer.Jadro.StorageServiceReference;
using Aldemex.Dms.DataLayer.DataObjects;
using Aldemex.Dms.Shared;
using Aldemex.Dms.Shared.DataTransferObjects;
using Aldemex.Dms.Shared.FileTransfer;

namespace AspeServer.Jadro
{
    /// <summary>
    /// Modul správy dokumentů, jak ho vytváří správce (AspeDMS) a vrací klientovi (VratModulDMS).
    /// Na serveru umí ověření spojení (Echo) a zapnutí CLR v SQL Serveru, které klient DMS
    /// kontroluje před prací s dokumenty. Dokumenty, adresáře, zprávy, oblíbené a naposledy
    /// navštívené (řetězce serializovaných objektů DMS) předává datovým objektům DMS nad databází
    /// firmy volajícího; soubory nahrává a stahuje přes službu úložiště DMS.
    /// </summary>
    public class modulDMS : Modul, IModulDMS
    {
        public modulDMS() : base(MODULY.DMS)
        {
        }

        public string Echo(string text)
        {
            return text;
        }

        public bool IsClrEnabled()
        {
            object o = modulAspeServer.modulAspeSpravce.AspeTabulky.ProvedPrikazVracejiciHodnotu(
                "select cast(value_in_use as int) from sys.configurations where name = 'clr enabled'");
            return o != null && o != DBNull.Value && Convert.ToInt32(o) == 1;
        }

        public void SetCLREnabled()
        {
            modulAspeServer.modulAspeSpravce.AspeTabulky.ProvedPrikazVracejiciHodnotu(
                "exec sp_configure 'clr enabled', 1; reconfigure;");
        }

        #region dokumenty, adresáře, oblíbené a soubory

        // Požadavky předává datovým objektům DMS (Aldemex.Dms.DataLayer) nad databází firmy volajícího;
        // kód volajícího uživatele je kód přihlášeného uživatele ASPE (c_uzivatele), pod kterým DMS
        // ukládá (caller_k_uzivatel).

        public string UzivatelGet(int kUzivatel)
        {
            return User.GetByCode(kUzivatel, getConnectionString()).Dto.SerializeJson();
        }

        /// <summary>
        /// Přihlášený uživatel, atributy, typy dokumentů, tabulky a globální parametry DMS.
        /// Zakázku (DSSZakazka, první zakázka databáze) klient DMS nečte, proto se nenačítá.
        /// </summary>
        public string InitDataGet()
        {
            string connectionString = getConnectionString();
            InitDataDto initData = new InitDataDto
            {
                User = User.GetByCode(KodAktualnihoUzivatele, connectionString).Dto,
                Attributes = AttributeCollection.Get(connectionString).DtoList.Items,
                Types = TypeCollection.Get(connectionString).DtoList.Items,
                AldemexTables = AldemexTableCollection.Get(connectionString).DtoList.Items,
                DmsGParam = DmsGParam.Get(connectionString).Dto
            };
            return initData.SerializeJson();
        }

        public string PrihlasenyUzivatelGet()
        {
            return UzivatelGet(KodAktualnihoUzivatele);
        }

        public string UsersGet()
        {
            return UserCollection.Get(getConnectionString()).DtoList.SerializeJson();
        }

        public string ReferencedDokumentLst(int callerCode, int entityCode, int entityType, bool includeInferiors)
        {
            return DocumentRowCollection.GetByReference(callerCode, entityCode, entityType, includeInferiors, getConnectionString()).DtoList.SerializeJson();
        }

        public string DokumentDet(int kDokument)
        {
            return Document.GetByCode(KodAktualnihoUzivatele, kDokument, getConnectionString()).Dto.SerializeJson();
        }

        /// <summary>
        /// Uloží dokument; soubor nové verze, nahraný předem přes FileUpload, přesune při uložení
        /// služba úložiště DMS (FinalizeFile) a její výsledek se zapíše k verzi.
        /// </summary>
        public string DokumentSave(string document)
        {
            int kodUzivatele = KodAktualnihoUzivatele;
            Document dmsDocument = Document.CreateFromDto(kodUzivatele, SerializableDto.DeserializeJson<DocumentDto>(document));

            dmsDocument.FinalizeFile += (sender, args) =>
            {
                FinalizeFileRequest request = new FinalizeFileRequest
                {
                    FileHash = args.FileHash,
                    UserCode = kodUzivatele,
                    DocumentCode = args.DocumentCode,
                    VersionCode = args.VersionCode,
                    TryGetExifInfo = args.TryGetExifInfo
                };

                using (StorageServiceClient serviceClient = WF.modulWorkflow.getDmsStorageServiceClient())
                {
                    FinalizeFileResult result = serviceClient.FinalizeFile(request, AspeSpravce.GetDBName(IDFirmy));

                    args.Result = result.Result;
                    args.InternalError = result.InternalError;
                    args.FileName = result.FileName;
                    args.FilePath = result.VirtualPath;
                    args.ExifInfo = result.ExifInfo;
                }
            };

            return dmsDocument.Save(getConnectionString()).SerializeJson();
        }

        /// <summary>
        /// Výsledek uložení každé vazby jako samostatný řetězec, v pořadí vazeb.
        /// </summary>
        public List<string> NewLinksSave(string newLinks)
        {
            NewLinkCollection links = NewLinkCollection.CreateFromList(KodAktualnihoUzivatele, SerializableDto.DeserializeJson<NewLinkDtoList>(newLinks));
            return links.Save(getConnectionString()).Select(r => r.SerializeJson()).ToList();
        }

        public string MessagesLst(int documentCode)
        {
            return MessageCollection.GetByDocumentCode(documentCode, getConnectionString()).DtoList.SerializeJson();
        }

        public string MessageSave(string message)
        {
            return Message.CreateFromDto(KodAktualnihoUzivatele, SerializableDto.DeserializeJson<MessageDto>(message)).Save(getConnectionString()).SerializeJson();
        }

        public string DirectoriesLst()
        {
            return DirectoryCollection.Get(KodAktualnihoUzivatele, getConnectionString()).DtoList.SerializeJson();
        }

        public string DirectoryContentGet(int directoryCode)
        {
            return DirectoryContent.GetByCode(KodAktualnihoUzivatele, directoryCode, getConnectionString()).Dto.SerializeJson();
        }

        public string DirectoryContentSearch(int directoryCode, string filter)
        {
            return DirectoryContent.Search(KodAktualnihoUzivatele, directoryCode, filter, getConnectionString()).Dto.SerializeJson();
        }

        public string DirectoryDet(int? kDirectory)
        {
            return Directory.GetByCode(KodAktualnihoUzivatele, kDirectory, getConnectionString()).Dto.SerializeJson();
        }

        public string DirectorySave(string directory)
        {
            return Directory.CreateFromDto(KodAktualnihoUzivatele, SerializableDto.DeserializeJson<DirectoryDto>(directory)).Save(getConnectionString()).SerializeJson();
        }

        public string FavoritesLst()
        {
            return FavoriteCollection.Get(KodAktualnihoUzivatele, getConnectionString()).DtoList.SerializeJson();
        }

        public string FavoritSave(string favorite)
        {
            return Favorite.CreateFromDto(KodAktualnihoUzivatele, SerializableDto.DeserializeJson<FavoriteDto>(favorite)).Save(getConnectionString()).SerializeJson();
        }

        public string LastVisitedLst()
        {
            return LastVisitedCollection.Get(KodAktualnihoUzivatele, getConnectionString()).DtoList.SerializeJson();
        }

        public string LastVisitedSave(string lastVisited)
        {
            return LastVisited.CreateFromDto(KodAktualnihoUzivatele, SerializableDto.DeserializeJson<LastVisitedDto>(lastVisited)).Save(getConnectionString()).SerializeJson();
        }

        /// <summary>
        /// Jeden díl nahrávaného souboru předá službě úložiště DMS do databáze firmy volajícího.
        /// </summary>
        public string FileUpload(string request)
        {
            using (StorageServiceClient serviceClient = WF.modulWorkflow.getDmsStorageServiceClient())
            {
                return serviceClient.UploadFile(SerializableDto.DeserializeJson<FileUploadRequest>(request),
                    KodAktualnihoUzivatele, AspeSpravce.GetDBName(IDFirmy)).SerializeJson();
            }
        }

        /// <summary>
        /// Jeden díl staženého souboru ze služby úložiště DMS.
        /// </summary>
        public string FileDownload(string request)
        {
            using (StorageServiceClient serviceClient = WF.modulWorkflow.getDmsStorageServiceClient())
            {
                return serviceClient.DownloadFile(SerializableDto.DeserializeJson<FileDownloadRequest>(request),
                    AspeSpravce.GetDBName(IDFirmy)).SerializeJson();
            }
        }

        /// <summary>
        /// Connection string databáze firmy volajícího.
        /// </summary>
        private string getConnectionString()
        {
            return AspeSpravce.GetFirmConnectionString(IDFirmy);
        }

        #endregion
    }
}
