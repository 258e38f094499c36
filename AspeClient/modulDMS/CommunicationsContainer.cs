using AspeServer.Interface;
using System.Collections.Generic;
using System.Linq;
using Aldemex.Dms.Shared;
using Aldemex.Dms.Shared.DataTransferObjects;
using Aldemex.Dms.Shared.FileTransfer;
using static AspeClient.Tools.SdileneObjekty;

namespace AspeClient.modulDMS
{
    /// <summary>
    /// Mapovani volani sluzby modulu DMS volanych z okna
    /// </summary>
    public static class CommunicationsContainer
    {
        /// <summary>
        /// Cached service proxy shared by every call in this class; it stays null until first read
        /// or first assignment.
        /// </summary>
        private static IModulDMS modulDms;

        /// <summary>
        /// interface sluzby modulu DMS pro komunikaci skrz WCF kanal
        /// </summary>
        public static IModulDMS ModulDms
        {
            // The first read asks ModulASPESpravce for the proxy and keeps it, so later calls
            // reuse the same instance.
            get
            {
                // Not locked, so two threads reading at the same moment may each fetch a proxy,
                // and the later assignment wins.
                if (modulDms == null)
                    modulDms = ModulASPESpravce.VratModulDMS();
                return modulDms;
            }
            // The setter only takes effect while nothing is cached yet; once a proxy is held,
            // later assignments are ignored silently.
            set
            {
                if (modulDms == null)
                    modulDms = value;
            }
        }

        #region AspeBase.dll

        /// <summary>
        /// Metoda vracejici objekt tridy UserDto reprezentujici uzivatele a vsechny jeho vlastnosti
        /// </summary>
        /// <param name="kUzivatel">primarni klic tabulky uzivatelu</param>
        /// <returns>Pokud existuje dany uzivatel v databazi tak vraci jeho data v tride UserDto v opacnem pripade vraci null</returns>
        public static UserDto UzivatelGet(int kUzivatel)
        {
            // Every call in this class follows one pattern: the service returns JSON text, which
            // is deserialized here into the DTO type.
            return SerializableDto.DeserializeJson<UserDto>(ModulDms.UzivatelGet(kUzivatel));
        }

        /// <summary>
        /// Metoda vracejici nezbytna data pro inicializaci DMS clienta
        /// </summary>
        /// <returns>Data pro inicializaci, pripadne null pokud je sluzba nevrati</returns>
        public static InitDataDto InitDataGet()
        {
            // The service may return nothing here, so the result is checked before it is
            // deserialized.
            var initData = ModulDms.InitDataGet();

            // A null from the service is passed on as null, and the caller must handle a client
            // without init data.
            if (initData == null)
                return null;

            return SerializableDto.DeserializeJson<InitDataDto>(initData);
        }

        /// <summary>
        /// Metoda vracejici objekt tridy UserDto reprezentujici prihlaseneho uzivatele a vsechny jeho vlastnosti
        /// </summary>
        /// <returns>Data prihlaseneho uzivatele v tride UserDto</returns>
        public static UserDto PrihlasenyUzivatelGet()
        {
            return SerializableDto.DeserializeJson<UserDto>(ModulDms.PrihlasenyUzivatelGet());
        }

        /// <summary>
        /// Metoda vracejici seznam uzivatelu, kteri jsou v DMS nadefinovaní
        /// </summary>
        /// <returns>Seznam uzivatelu</returns>
        public static UserDtoList UsersGet()
        {
            return SerializableDto.DeserializeJson<UserDtoList>(ModulDms.UsersGet());
        }

        #endregion

        #region DOKUMENTY

        /// <summary>
        /// Metoda vracejici seznam dokumentu nebo jeho podøízených aténí. Pro vybrané èíslo èíselníku vrací seznam všech 
        /// pøiøazených dokumentù nebo atén k dokumentu.
        /// </summary>
        /// <param name="callerCode">Identifikaèní èíslo záznamu z tabulky REFERENCNI_TABULKA </param>
        /// <param name="entityCode">primarni klic spojeny s tabulkou zadanou primarnim klicem tabulky ciselniku</param>
        /// <param name="entityType">definuje tabulku, ke které je vytvoøeno propojení záznamu</param>
        /// <param name="includeInferiors">zda se má vyhledat i na podøízených pøíslušenstvích</param>
        /// <returns>Vraci seznam radku dokumentu</returns>
        public static DocumentRowDtoList ReferencedDokumentLst(int callerCode, int entityCode, int entityType, bool includeInferiors)
        {
            return SerializableDto.DeserializeJson<DocumentRowDtoList>(ModulDms.ReferencedDokumentLst(callerCode, entityCode, entityType, includeInferiors));
        }

        /// <summary>
        /// Metoda vracejici informace o dokumentu dle primarniho klice dokumentu
        /// </summary>
        /// <param name="kDocument">primarni klic tabulky dokumentu</param>
        /// <returns>
        /// Pokud existuje dany dokument v databazi tak vraci jeho data v tride DocumentDto v opacnem pripade vraci null
        /// </returns>
        public static DocumentDto DokumentDet(int kDocument)
        {
            return SerializableDto.DeserializeJson<DocumentDto>(ModulDms.DokumentDet(kDocument));
        }

        /// <summary>
        /// Metoda, která ukládá informace o daném dokumentu
        /// </summary>
        /// <param name="document">Objekt DocumentDto, který ukládáme na serverové straně</param>
        /// <returns>Vrací informace o ulození objektu</returns>
        public static SaveResultDto DokumentSave(DocumentDto document)
        {
            // Request DTOs are serialized to JSON before they are sent, because the service
            // contract takes and returns strings.
            var requestString = document.SerializeJson();
            return SerializableDto.DeserializeJson<SaveResultDto>(ModulDms.DokumentSave(requestString));
        }

        /// <summary>
        /// Metoda, která ukládá jeden nebo více pøíloh dokumentù
        /// </summary>
        /// <param name="newLinks">Input list pøíloh dokumentù</param>
        /// <returns>Vrací informace o uložení</returns>
        public static List<SaveResultDto> NewLinksSave(NewLinkDtoList newLinks)
        {
            var newLinksString = newLinks.SerializeJson();
            // The service returns one item per saved link; each is turned into text with ToString
            // and deserialized on its own, so the result list keeps the service's order and count.
            return ModulDms.NewLinksSave(newLinksString).Select(x => SerializableDto.DeserializeJson<SaveResultDto>(x.ToString())).ToList();
        }
        #endregion

        #region ADRESÁØE

        /// <summary>
        /// Metoda vracející seznam adresáøù
        /// </summary>
        /// <returns>Vrací serializovaný objekt do seznamu adresáøù</returns>
        public static DirectoryRowDtoList DirectoriesLst()
        {
            return SerializableDto.DeserializeJson<DirectoryRowDtoList>(ModulDms.DirectoriesLst());
        }

        /// <summary>
        /// Metoda vracející seznam adresáøù a dokumentù v daném adresáøi
        /// </summary>
        /// <param name="directoryCode">Kód adresáøe</param>
        /// <returns>Vrací serializovaný objekt do seznamu adresáøù a dokumentù</returns>
        public static DirectoryContentDto DirectoryContentGet(int directoryCode)
        {
            return SerializableDto.DeserializeJson<DirectoryContentDto>(ModulDms.DirectoryContentGet(directoryCode));
        }

        /// <summary>
        /// Metoda vracející seznam adresáøù a dokumentù v daném adresáøi, ktèré splòují daný filtr
        /// </summary>
        /// <param name="directoryCode">Kód adresáøe</param>
        /// <param name="filter">Filtr pro vyhledání adresáøù a dokumentù</param>
        /// <returns>Vrací serializovaný objekt do seznamu adresáøù a dokumentù který èásteènì obsahuje daný filtr</returns>
        public static DirectoryContentDto DirectoryContentSearch(int directoryCode, string filter)
        {
            return SerializableDto.DeserializeJson<DirectoryContentDto>(ModulDms.DirectoryContentSearch(directoryCode, filter));
        }

        /// <summary>
        /// Metoda, která pro nový (0 pøi vstupu) nebo daný adresáø (<c>kAdresar</c>) jeho detailní informace
        /// </summary>
        /// <param name="kDirectory">primární klíè v tabulce adresáøe</param>
        /// <returns>Vrací serializovaný objekt do detailu adresáøe</returns>
        public static DirectoryDto DirectoryDet(int? kDirectory)
        {
            // A null code is passed through unchanged; the summary says a code of 0 is for a new
            // directory.
            return SerializableDto.DeserializeJson<DirectoryDto>(ModulDms.DirectoryDet(kDirectory));
        }

        /// <summary>
        /// Metoda, která ukládá daný adresáø (<c>directory</c>) pokud je informace platná
        /// </summary>
        /// <param name="directory">Objekt DirectoryDto, který ukládáme</param>
        /// <returns>Vrací informace o uložení adresáøe</returns>
        public static SaveResultDto DirectorySave(DirectoryDto directory)
        {
            var requestString = directory.SerializeJson();
            return SerializableDto.DeserializeJson<SaveResultDto>(ModulDms.DirectorySave(requestString));
        }
        #endregion

        #region OBLÍBENÉ

        /// <summary>
        /// Metoda, která vrací oblíbené soubory
        /// </summary>
        /// <returns>Vrací serializovaný objekt do seznamu oblíbených adresáøù a dokumentù</returns>
        public static FavoriteDtoList FavoritesLst()
        {
            return SerializableDto.DeserializeJson<FavoriteDtoList>(ModulDms.FavoritesLst());
        }

        /// <summary>
        /// Metoda, která ukládá daný oblíbený dokument (<c>favorite</c>) pokud je informace platná
        /// </summary>
        /// <param name="favorite">Objekt FavoriteDto, který ukládáme</param>
        /// <returns>Vrací informace o uložení objektu</returns>
        public static SaveResultDto FavoritSave(FavoriteDto favorite)
        {
            var requestString = favorite.SerializeJson();
            return SerializableDto.DeserializeJson<SaveResultDto>(ModulDms.FavoritSave(requestString));
        }
        #endregion

        #region POSLEDNÌ OTEVØENÉ

        /// <summary>
        /// Metoda, která vrací poslední otevøené soubory
        /// </summary>
        /// <returns>Vrací serializovaný objekt do seznamu posledních otevøených adresáøù a dokumentù</returns>
        public static LastVisitedDtoList LastVisitedLst()
        {
            return SerializableDto.DeserializeJson<LastVisitedDtoList>(ModulDms.LastVisitedLst());
        }

        /// <summary>
        /// Metoda, která ukládá daný poslední otevøený dokument (<c>lastVisited</c>) pokud je informace platná
        /// </summary>
        /// <param name="lastVisited">Objekt LastVisitedDto, který ukládáme</param>
        /// <returns>Vrací informace o uložení objektu</returns>
        public static SaveResultDto LastVisitedSave(LastVisitedDto lastVisited)
        {
            var requestString = lastVisited.SerializeJson();
            return SerializableDto.DeserializeJson<SaveResultDto>(ModulDms.LastVisitedSave(requestString));
        }
        #endregion

        #region Poštovni zprávy

        /// <summary>
        /// Metoda vracející seznam poštovních zpráv k danému dokumentu
        /// </summary>
        /// <param name="documentCode">primární klíè v tabulce DOKUMENTY</param>
        /// <returns>Vrací serializovaný seznam poštovních zpráv k danému dokumentu</returns>
        public static MessageDtoList MessagesLst(int documentCode)
        {
            return SerializableDto.DeserializeJson<MessageDtoList>(ModulDms.MessagesLst(documentCode));
        }

        /// <summary>
        /// Metoda, která ukládá danou poštovní zprávu (<c>message</c>) pokud je informace platná
        /// </summary>
        /// <param name="message">Objekt MessageDto, který ukládáme</param>
        /// <returns>Vrací serializovaný objekt informace o ulození informace</returns>
        public static SaveResultDto MessageSave(MessageDto message)
        {
            var requestString = message.SerializeJson();
            return SerializableDto.DeserializeJson<SaveResultDto>(ModulDms.MessageSave(requestString));
        }
        #endregion

        #region Upload / Download

        /// <summary>
        /// Metoda, která nahrává pøedaný dokument na server
        /// </summary>
        /// <param name="request">Objekt dokumentu a objektu uživatele pro nahrání dokumentu na server</param>
        /// <returns>Vrací serializovaný objekt informace o nahrání dokumentu na server</returns>
        public static FileUploadResult FileUpload(FileUploadRequest request)
        {
            var requestString = request.SerializeJson();
            return SerializableDto.DeserializeJson<FileUploadResult>(ModulDms.FileUpload(requestString));
        }

        /// <summary>
        /// Metoda, ktera stahuje dokument ze serveru
        /// </summary>
        /// <param name="request">Pozadavek na stazeni dokumentu ze serveru</param>
        /// <returns>Vraci vysledek stazeni dokumentu ze serveru</returns>
        public static FileDownloadResult FileDownload(FileDownloadRequest request)
        {
            var requestString = request.SerializeJson();
            return SerializableDto.DeserializeJson<FileDownloadResult>(ModulDms.FileDownload(requestString));
        }
        #endregion
    }
}
