using System;
using System.Collections.Generic;
using AspeServer.Interface;

namespace AspeServer.Jadro
{
    /// <summary>
    /// Modul správy dokumentů, jak ho vytváří správce (AspeDMS) a vrací klientovi (VratModulDMS).
    /// Na serveru umí ověření spojení (Echo) a zapnutí CLR v SQL Serveru, které klient DMS
    /// kontroluje před prací s dokumenty. Práce s dokumenty a adresáři (řetězce serializovaných
    /// objektů DMS) na serveru není: ty členy hlásí NotSupportedException.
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

        #region dokumenty, adresáře, oblíbené a soubory (na serveru nejsou)

        private static NotSupportedException NeniNaServeru(string clen)
        {
            return new NotSupportedException("modulDMS." + clen);
        }

        public string UzivatelGet(int kUzivatel) { throw NeniNaServeru("UzivatelGet"); }
        public string InitDataGet() { throw NeniNaServeru("InitDataGet"); }
        public string PrihlasenyUzivatelGet() { throw NeniNaServeru("PrihlasenyUzivatelGet"); }
        public string UsersGet() { throw NeniNaServeru("UsersGet"); }
        public string ReferencedDokumentLst(int callerCode, int entityCode, int entityType, bool includeInferiors) { throw NeniNaServeru("ReferencedDokumentLst"); }
        public string DokumentDet(int kDokument) { throw NeniNaServeru("DokumentDet"); }
        public string DokumentSave(string document) { throw NeniNaServeru("DokumentSave"); }
        public List<string> NewLinksSave(string newLinks) { throw NeniNaServeru("NewLinksSave"); }
        public string MessagesLst(int documentCode) { throw NeniNaServeru("MessagesLst"); }
        public string MessageSave(string message) { throw NeniNaServeru("MessageSave"); }
        public string DirectoriesLst() { throw NeniNaServeru("DirectoriesLst"); }
        public string DirectoryContentGet(int directoryCode) { throw NeniNaServeru("DirectoryContentGet"); }
        public string DirectoryContentSearch(int directoryCode, string filter) { throw NeniNaServeru("DirectoryContentSearch"); }
        public string DirectoryDet(int? kDirectory) { throw NeniNaServeru("DirectoryDet"); }
        public string DirectorySave(string directory) { throw NeniNaServeru("DirectorySave"); }
        public string FavoritesLst() { throw NeniNaServeru("FavoritesLst"); }
        public string FavoritSave(string favorite) { throw NeniNaServeru("FavoritSave"); }
        public string LastVisitedLst() { throw NeniNaServeru("LastVisitedLst"); }
        public string LastVisitedSave(string lastVisited) { throw NeniNaServeru("LastVisitedSave"); }
        public string FileUpload(string request) { throw NeniNaServeru("FileUpload"); }
        public string FileDownload(string request) { throw NeniNaServeru("FileDownload"); }

        #endregion
    }
}
