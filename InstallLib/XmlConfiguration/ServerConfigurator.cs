using Coding = AspeSdilene.Kodovani;
using System.Windows.Forms;

namespace XmlConfiguration
{
    /// <summary>
    /// Zajistuje zobrazeni a ulozeni konfiguracniho souboru serveru
    /// </summary>
    public class ServerConfigurator : XmlConfigurator 
    {

		/// <summary>
		/// This class writes ConfigUsr and ConfigPwd only in encoded form, and decodes them on
		/// read.
		/// </summary>
		Coding.Kodovani coding;
		
        /// <summary>
 		/// Konstruktor, nacita xml konfiguracni soubor
		/// </summary>
		/// <param name="filename">nazev konfiguracniho souboru</param>
        public ServerConfigurator(string filename)
            : base(filename)
        {
			coding = new Coding.Kodovani();
        }


        /// <summary>
        /// ziskej nastaveni retezce pripojeni k serveru z konfiguracniho souboru
        /// </summary>
        /// <returns>nastaveni</returns>
        public string GetSQLServer()
        {	
			// Returns null if ConfigServer is missing and "" if it is empty. The other getters
			// behave the same way.
			return GetValue("ConfigServer");
        }

        /// <summary>
        /// uloz nastaveni retezce pripojeni k serveru do konfiguracniho souboru
        /// </summary>
        /// <param name="strServer">new server</param>
        /// <returns>nastaveni</returns>
        public bool SetSQLServer(string strServer)
        {
			// Returns false and adds nothing when the element is missing. Like every setter here,
			// the change stays in memory until SaveChanges.
			return SetValue("ConfigServer", strServer);
        }


		/// <summary>
        /// ziskej nastaveni databaze nspHost
        /// </summary>
        /// <returns>nastaveni</returns>
        public string GetNSPHost()
        {
			return GetValue("NSP_HOST");
        }

        /// <summary>
        /// uloz nastaveni nspHost
        /// </summary>
        /// <param name="strDatabase">new nspHost</param>
        /// <returns>nastaveni</returns>
        public bool SetNSPHost(string strDatabase)
        {
            return SetValue("NSP_HOST", strDatabase);
        }


        /// <summary>
        /// ziskej nastaveni databaze
        /// </summary>
        /// <returns>nastaveni</returns>
        public string GetCfgDb()
        {
			return GetValue("ConfigDatabaze");
        }

        /// <summary>
        /// uloz nastaveni databaze
        /// </summary>
        /// <param name="strDatabase">new database</param>
        /// <returns>nastaveni</returns>
        public bool SetCfgDb(string strDatabase)
        {
			return SetValue("ConfigDatabaze", strDatabase);
        }


		/// <summary>
        /// ziskej typ autentizace
        /// </summary>
        /// <returns>nastaveni</returns>
        public string GetCfgSecurity()
        {
			return GetValue("ConfigSecurity");
        }

		/// <summary>
        /// uloz nastaveni typu autentizace
        /// </summary>
        /// <param name="strSecurity">new security type</param>
        /// <returns>nastaveni</returns>
        public bool SetCfgSecurity(string strSecurity)
        {
			return SetValue("ConfigSecurity",strSecurity);
        }


		/// <summary>
        /// ziskej uzivatele pripojeni k databazi
        /// </summary>
        /// <returns>nastaveni uzivatele</returns>
        public string GetCfgUserName()
        {
			// The stored value is decoded before it is returned. A missing ConfigUsr passes null
			// to the decoder as is.
			return coding.DekodujJakoRetezec(GetValue("ConfigUsr"));						
        }

        /// <summary>
        /// uloz uzivatele pripojeni k databazi
        /// </summary>
        /// <param name="strUserName">uzivatel</param>
        /// <returns>true - pokud se klic najde</returns>
        public bool SetCfgUserName(string strUserName)
        {
            // Encoded with the same Kodovani instance that GetCfgUserName uses to decode.
            return SetValue("ConfigUsr", coding.KodujJakoRetezec(strUserName));						
        }


        /// <summary>
        /// ziskej heslo pripojeni k databazi
        /// </summary>
        /// <returns>nastaveni hesla</returns>
        public string GetCfgPwd()
        {
			// The password is decoded before it is returned. A missing ConfigPwd passes null to
			// the decoder as is.
			return coding.DekodujJakoRetezec(GetValue("ConfigPwd"));						
        }

        /// <summary>
        /// uloz heslo pripojeni k databazi
        /// </summary>
        /// <param name="strPwd">heslo</param>
        /// <returns>true - pokud se klic najde</returns>
        public bool SetCfgPwd(string strPwd)
        {
            // Stored encoded, as the counterpart of GetCfgPwd.
            return SetValue("ConfigPwd",coding.KodujJakoRetezec(strPwd));						
        }


        
    }

}
