/*
 * Gives access to the server's configuration database and to named configuration blobs stored in
 * it. The first access to AspeConfigTabulky builds one SpravceTabulek from the application
 * settings, decoding the encoded user and password; every later call reuses it. The read and write
 * methods both go through that object, and only the tables g_konfigurace and g_confuser are
 * allowed. Values are stored as UTF-8 bytes, optionally GZip-compressed, with a komprese flag per
 * row that tells the reader whether to decompress. AspeFirma is a plain holder of public fields.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.IO;
using System.Text;
using ICSharpCode.SharpZipLib.GZip;

namespace AspeServer
{
    /// <summary>
    /// Konfigurační databáze serveru (seznam firem, g_param, výchozí konfigurace): SQL Server
    /// a databáze z AspeServer.exe.config (ConfigServer, ConfigDatabaze, ConfigSecurity,
    /// kódované ConfigUsr a ConfigPwd).
    /// </summary>
    public static class AspeSettings
    {
        /// <summary>
        /// Private lock object that guards the one-time creation of _configTabulky.
        /// </summary>
        private static readonly object _zamek = new object();
        private static SpravceTabulek _configTabulky;

        /// <summary>
        /// Správce tabulek konfigurační databáze; vytváří se při prvním použití.
        /// </summary>
        public static SpravceTabulek AspeConfigTabulky
        {
            get
            {
                // Creation happens under the lock, so concurrent first callers get the same single
                // instance. The settings are read only once; later changes to the config file are
                // not seen by this instance.
                lock (_zamek)
                {
                    if (_configTabulky == null)
                    {
                        AppSettings a = SdileneObjekty.ApplicationSetting;
                        _configTabulky = new SpravceTabulek(a.ConfigServer, a.ConfigDatabaze,
                            Dekoduj(a.ConfigUsr), Dekoduj(a.ConfigPwd), a.ConfigSecurity);
                    }
                    return _configTabulky;
                }
            }
        }

        private static string Dekoduj(string s)
        {
            // A null or empty value skips decoding and yields "". This covers the SSPI case, where
            // user and password are empty.
            return string.IsNullOrEmpty(s) ? "" : SdileneObjekty.AspeKodovani.DekodujJakoRetezec(s);
        }

        /// <summary>Výchozí konfigurace (tabulka g_konfigurace) jako text.</summary>
        public static string VratKonfiguraci(string nazev)
        {
            return VratKonfiguraci(nazev, "g_konfigurace");
        }

        /// <summary>Konfigurace z dané tabulky (g_konfigurace, g_confuser) jako text; chybí-li, null.</summary>
        public static string VratKonfiguraci(string nazev, string tabulka)
        {
            byte[] data = VratData(nazev, tabulka);
            // Returns null when the row or its value is missing; otherwise the bytes, already
            // decompressed by VratData, are decoded as UTF-8.
            return data == null ? null : Encoding.UTF8.GetString(data);
        }

        /// <summary>Výchozí konfigurace (tabulka g_konfigurace) jako bajty.</summary>
        public static byte[] VratKonfiguraciB(string nazev)
        {
            return VratData(nazev, "g_konfigurace");
        }

        public static void ZapisVychoziKonfiguraci(string nazev, string xml_konfigurace, bool komprese)
        {
            ZapisVychoziKonfiguraci(nazev, xml_konfigurace, komprese, "g_konfigurace");
        }

        /// <summary>
        /// Zapíše konfiguraci pod jménem do tabulky; s kompresí uloží data zabalená GZipem.
        /// </summary>
        public static void ZapisVychoziKonfiguraci(string nazev, string xml_konfigurace, bool komprese, string tabulka)
        {
            // A null text is stored as zero bytes, not as NULL.
            byte[] data = Encoding.UTF8.GetBytes(xml_konfigurace ?? "");
            if (komprese)
            {
                using (MemoryStream ms = new MemoryStream())
                {
                    using (GZipOutputStream gz = new GZipOutputStream(ms))
                    {
                        // Disposing the GZip stream at the end of its using block writes the GZip
                        // trailer. IsStreamOwner set to false keeps ms open, so ToArray then reads
                        // the complete compressed output.
                        gz.IsStreamOwner = false;
                        gz.Write(data, 0, data.Length);
                    }
                    data = ms.ToArray();
                }
            }
            // Size -1 declares the parameter as varbinary(max), so the value length is not capped
            // by the parameter.
            SqlParameter[] p = new SqlParameter[]
            {
                new SqlParameter("@nazev", nazev),
                new SqlParameter("@hodnota", SqlDbType.VarBinary, -1) { Value = data },
                new SqlParameter("@komprese", komprese)
            };
            // The table name is checked against the allowed names before it is joined into the SQL
            // text; the values themselves go in as parameters.
            string t = JmenoTabulky(tabulka);
            // One statement updates the row if the name exists and inserts it otherwise, so a name
            // maps to at most one row written this way.
            AspeConfigTabulky.ProvedPrikazVracejiciHodnotu(
                "IF EXISTS (SELECT 1 FROM " + t + " WHERE nazev = @nazev) " +
                "UPDATE " + t + " SET hodnota = @hodnota, komprese = @komprese WHERE nazev = @nazev " +
                "ELSE INSERT INTO " + t + " (nazev, hodnota, komprese) VALUES (@nazev, @hodnota, @komprese)", p);
        }

        private static byte[] VratData(string nazev, string tabulka)
        {
            DataSet ds = AspeConfigTabulky.ProvedPrikazVracejiciData(
                "SELECT hodnota, komprese FROM " + JmenoTabulky(tabulka) + " WHERE nazev = @nazev",
                new SqlParameter[] { new SqlParameter("@nazev", nazev) });
            // No table, no row, or a NULL value all give null. Only the first matching row is
            // used.
            if (ds.Tables.Count == 0 || ds.Tables[0].Rows.Count == 0 || ds.Tables[0].Rows[0]["hodnota"] == DBNull.Value)
                return null;
            byte[] data = (byte[])ds.Tables[0].Rows[0]["hodnota"];
            // A NULL komprese is treated as uncompressed, and the bytes are returned as stored.
            if (ds.Tables[0].Rows[0]["komprese"] != DBNull.Value && Convert.ToBoolean(ds.Tables[0].Rows[0]["komprese"]))
            {
                using (GZipInputStream gz = new GZipInputStream(new MemoryStream(data)))
                using (MemoryStream ms = new MemoryStream())
                {
                    // Decompresses the whole value into memory.
                    gz.CopyTo(ms);
                    data = ms.ToArray();
                }
            }
            return data;
        }

        /// <summary>Jen tabulky konfigurace, které server zná.</summary>
        private static string JmenoTabulky(string tabulka)
        {
            // Any other name, including null, throws ArgumentException with the given name as its
            // message.
            if (tabulka != "g_konfigurace" && tabulka != "g_confuser")
                throw new ArgumentException(tabulka, "tabulka");
            return tabulka;
        }
    }

    /// <summary>
    /// Firma z konfigurační databáze (usp_NactiFirmu): databáze, server a přístup.
    /// </summary>
    public class AspeFirma
    {
        /// <summary>
        /// Public fields with no validation or defaults beyond those of the language.
        /// </summary>
        public int ID;
        public string Database;
        public string Popis;
        public string SqlServer;
        public string Security;
        public string Admin;
        public string Heslo;
    }
}
