using System;
using System.Runtime.Remoting.Messaging;

using AspeSdilene;

namespace AspeServer
{
    /// <summary>
    /// Sdílené objekty serveru: údaje volajícího uživatele z kontextu volání (AspeStorage, který
    /// klient posílá pod jménem "ASPE", archiv pod "AASPE"), nastavení z konfigurace a texty chyb.
    /// </summary>
    public class SdileneObjekty
    {
        [ThreadStatic]
        private static bool _isArchiv;

        /// <summary>Příznak volání archivu, nastavuje ho AspeServerSink pro právě zpracovávané volání.</summary>
        public static bool IsArchiv
        {
            get { return _isArchiv; }
            set { _isArchiv = value; }
        }

        private static AspeStorage Storage
        {
            get { return CallContext.GetData(IsArchiv ? "AASPE" : "ASPE") as AspeStorage; }
        }

        /// <summary>Kód volajícího uživatele, 0 mimo volání klienta.</summary>
        public static int KodVolajicihoUzivatele
        {
            get { AspeStorage s = Storage; return s == null ? 0 : s.Kod; }
        }

        /// <summary>ID firmy volajícího uživatele, 0 mimo volání klienta.</summary>
        public static int IDfirmyVolajicihoUzivatele
        {
            get { AspeStorage s = Storage; return s == null ? 0 : s.ID_firmy; }
        }

        /// <summary>Guid klienta, pod kterým je veden jeho správce.</summary>
        public static string IDSpravceVolajicihoUzivatele
        {
            get { AspeStorage s = Storage; return s == null ? null : s.ClientGuid; }
        }

        public static readonly AspeSdilene.Kodovani.Kodovani AspeKodovani = new AspeSdilene.Kodovani.Kodovani();

        public static readonly AppSettings ApplicationSetting = new AppSettings();

        /// <summary>
        /// Text chyby z resource_MF, klíč "err" + jméno chyby; bez textu obecná chyba.
        /// </summary>
        public static string ChyboveHlaseni(ErrorID id)
        {
            string hlaseni = Jadro.Resource.VratString("resource_MF", "err" + id.ToString());
            if (hlaseni == null)
            {
                hlaseni = Jadro.Resource.VratString("resource_MF", "errNeznamaChyba");
            }
            return hlaseni;
        }

        public static string ChyboveHlaseni(ErrorID id, Exception e)
        {
            return ChyboveHlaseni(id) + "\n" + e.Message;
        }

        public static string ChyboveHlaseni(ErrorID id, MODULY modul)
        {
            return ChyboveHlaseni(id) + " (" + modul.ToString() + ")";
        }
    }
}
