using AspeServer.Interface.SharedDTO;
using System.Collections.Generic;

namespace AspeServer.Interface
{
    /// <summary>
    /// Document management; data passes both ways as serialized strings.
    /// </summary>
    public interface IModulDMS
    {
        #region Spolecne metody

        /// <summary>
        /// Testovaci metoda pro otestovani, zda se komunikace uspesne navazala.
        /// </summary>
        /// <param name="text">Testovací textový parametr.</param>
        /// <returns></returns>
        string Echo(string text);

        /// <summary>
        /// Metoda pro ziskání uživatele. 
        /// </summary>
        /// <param name="kUzivatel">Jedinečný kód z tabulky AUTORIZACE</param>
        string UzivatelGet(int kUzivatel);

        /// <summary>
        /// Metoda pro ziskani prvotnich dat pro DMS.
        /// </summary>
        /// <returns></returns>
        string InitDataGet();

        /// <summary>
        /// Metoda pro zjištění aktuálně přihlášeného uživatele
        /// </summary>
        string PrihlasenyUzivatelGet();

        /// <summary>
        /// Metoda pro ziskání všech uživatelů
        /// </summary>
        /// <returns></returns>
        string UsersGet();

        #endregion

        #region Metody tykajici se dokumentu

        /// <summary>
        /// Vrací seznam dokumentů vztahujících se k volajícímu prvku
        /// </summary>
        /// <param name="callerCode">Kód volajícího prvku</param>
        /// <param name="entityCode">Kód objektu</param>
        /// <param name="entityType">Typ volajícího prvku</param>
        /// <param name="includeInferiors">Jestli vrací i dokumenty podřizených prvků</param>
        string ReferencedDokumentLst(int callerCode, int entityCode, int entityType, bool includeInferiors);

        /// <summary>
        /// Metoda pro ziskání detailu dokumentu
        /// </summary>
        /// <param name="kDokument">Kod dokumentu</param>
        string DokumentDet(int kDokument);

        /// <summary>
        /// Metoda pro ulozeni dokumentu
        /// </summary>
        /// <param name="document">Dokument k ulozeni serializovany v podobe stringu</param>
        string DokumentSave(string document);

        /// <summary>
        /// Metoda pro ulozeni novych vazeb dokumentu a prvku
        /// </summary>
        List<string> NewLinksSave(string newLinks);

        /// <summary>
        /// Metoda pro ziskani seznamu zprav dokumentu
        /// </summary>
        /// <param name="documentCode">Kod dokumentu</param>
        string MessagesLst(int documentCode);

        /// <summary>
        /// Metoda pro ulozeni zpravy
        /// </summary>
        string MessageSave(string message);
        #endregion

        #region metody tykajici se adresaru

        /// <summary>
        /// Metoda pro ziskani seznamu adresáru
        /// </summary>
        /// <returns></returns>
        string DirectoriesLst();

        /// <summary>
        /// Metoda pro ziskani obsahu adresáre.
        /// </summary>
        /// <param name="directoryCode">Jedinecny kod adresare</param>
        string DirectoryContentGet(int directoryCode);

        /// <summary>
        /// Metoda pro vyhledani v obsahu zadaneho adresare.
        /// </summary>
        /// <param name="directoryCode">Jedinečný kód adresáře</param>
        /// <param name="filter">Filtrační řetězec</param>
        /// <returns></returns>
        string DirectoryContentSearch(int directoryCode, string filter);

        /// <summary>
        /// Metoda pro ziskání detailu adresáře
        /// </summary>
        string DirectoryDet(int? kDirectory);

        /// <summary>
        /// Metoda pro ulozeni adresare
        /// </summary>
        string DirectorySave(string directory);

        #endregion

        #region metody tykajici se oblibenych a poslednich navstivenych
        
        /// <summary>
        /// Metoda pro ziskani oblibených.
        /// </summary>
        /// <returns></returns>
        string FavoritesLst();

        /// <summary>
        /// Metoda pro ulozeni oblibenych.
        /// </summary>
        string FavoritSave(string favorite);

        ///<summary>Metoda pro ziskani dat o poslednich navstivenych </summary>
        string LastVisitedLst();

        ///<summary>Metoda pro ulozeni poslednich navstivenych </summary>
        string LastVisitedSave(string lastVisited);

        #endregion

        #region metody pro upload a download souboru

        /// <summary>
        /// The request and the answer of an upload or download are strings.
        /// </summary>
        string FileUpload(string request);
        string FileDownload(string request);

        #endregion

        /// <summary>
        /// Turns on CLR; IsClrEnabled reports its state.
        /// </summary>
        void SetCLREnabled();
        bool IsClrEnabled();
    }
}
