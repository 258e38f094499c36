using System;
using System.Configuration;

namespace AspeServer
{
    /// <summary>
    /// Nastavení serveru z appSettings v AspeServer.exe.config: připojení ke konfigurační
    /// databázi (ConfigServer, ConfigDatabaze, ConfigUsr, ConfigPwd, ConfigSecurity), TimeOut
    /// připojení a režim běhu.
    /// </summary>
    public class AppSettings
    {
        private static string Hodnota(string klic)
        {
            return ConfigurationManager.AppSettings[klic] ?? "";
        }

        /// <summary>Jméno SQL Serveru konfigurační databáze.</summary>
        public string ConfigServer { get { return Hodnota("ConfigServer"); } }

        /// <summary>Jméno konfigurační databáze.</summary>
        public string ConfigDatabaze { get { return Hodnota("ConfigDatabaze"); } }

        /// <summary>Uživatel SQL (kódovaný), prázdný pro SSPI.</summary>
        public string ConfigUsr { get { return Hodnota("ConfigUsr"); } }

        /// <summary>Heslo SQL (kódované), prázdné pro SSPI.</summary>
        public string ConfigPwd { get { return Hodnota("ConfigPwd"); } }

        /// <summary>Způsob ověření: SSPI nebo SQL.</summary>
        public string ConfigSecurity { get { return Hodnota("ConfigSecurity"); } }

        /// <summary>Connect Timeout připojení v sekundách (výchozí 15).</summary>
        public int TimeOut
        {
            get
            {
                int t;
                return int.TryParse(Hodnota("TimeOut"), out t) ? t : 15;
            }
        }

        /// <summary>Režim běhu (kódovaný): single nebo network.</summary>
        public string Rezim { get { return Hodnota("rezim"); } }

        /// <summary>Adresy klientů považované za místní, oddělené středníkem.</summary>
        public string LocalIPs { get { return Hodnota("LocalIPs"); } }

        /// <summary>"1": použít jméno počítače klienta.</summary>
        public string UseClientMachineName { get { return Hodnota("UseClientMachineName"); } }

        /// <summary>Adresář pro protokol přihlášení přes LDAP.</summary>
        public string LDAP_log_path { get { return Hodnota("LDAP_log_path"); } }
    }
}
