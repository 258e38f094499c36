/*
 * Writes a config file from a five-key appSettings template, edits it through ServerConfigurator
 * and reads it back with ConfigurationManager and Kodovani. The first test checks that plain
 * settings are stored as written and that the user name and password are stored encoded. The
 * second checks that a setting the template lacks is neither set nor returned. Each test writes to
 * a randomly named temp file and deletes it in finally.
 */
using System.Configuration;
using System.IO;
using AspeSdilene.Kodovani;
using XmlConfiguration;
using Xunit;

namespace AspeTests.Tools
{
    public class ServerConfiguratorTests
    {
        /// <summary>
        /// Only these five keys exist in the template, and every value except ConfigSecurity (SSPI)
        /// starts empty.
        /// </summary>
        private const string KonfiguraceServeru =
            "<?xml version=\"1.0\" encoding=\"utf-8\"?>\n<configuration>\n  <appSettings>\n" +
            "    <add key=\"ConfigServer\" value=\"\" />\n    <add key=\"ConfigDatabaze\" value=\"\" />\n" +
            "    <add key=\"ConfigSecurity\" value=\"SSPI\" />\n    <add key=\"ConfigUsr\" value=\"\" />\n" +
            "    <add key=\"ConfigPwd\" value=\"\" />\n  </appSettings>\n</configuration>\n";

        [Fact]
        public void ZapsaneNastaveniCteServerZAppSettings()
        {
            // The installer writes the server's login into AspeServer.exe.config; the server reads
            // it through ConfigurationManager.AppSettings (AspeServer.AppSettings).
            string soubor = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName() + ".exe.config");
            File.WriteAllText(soubor, KonfiguraceServeru);
            try
            {
                ServerConfigurator conf = new ServerConfigurator(soubor);
                // Each setter returns true here because its key is present in the template.
                Assert.True(conf.SetSQLServer("127.0.0.1"));
                Assert.True(conf.SetCfgDb("aspe_master"));
                Assert.True(conf.SetCfgSecurity("SQL"));
                Assert.True(conf.SetCfgUserName("aspe"));
                Assert.True(conf.SetCfgPwd("heslo"));
                conf.SaveChanges();

                // Mapping the exe configuration opens this temp file instead of the test host's
                // own config.
                ExeConfigurationFileMap map = new ExeConfigurationFileMap();
                map.ExeConfigFilename = soubor;
                KeyValueConfigurationCollection app = ConfigurationManager
                    .OpenMappedExeConfiguration(map, ConfigurationUserLevel.None).AppSettings.Settings;
                Assert.Equal("127.0.0.1", app["ConfigServer"].Value);
                Assert.Equal("aspe_master", app["ConfigDatabaze"].Value);
                Assert.Equal("SQL", app["ConfigSecurity"].Value);
                // the login is stored encoded, as the server decodes it
                Assert.NotEqual("heslo", app["ConfigPwd"].Value);
                // The stored user name decodes back to aspe through Kodovani.
                Assert.Equal("aspe", new Kodovani().DekodujJakoRetezec(app["ConfigUsr"].Value));
                // A fresh ServerConfigurator over the same file returns the plain password, so the
                // encoded value on disk decodes on reading.
                Assert.Equal("heslo", new ServerConfigurator(soubor).GetCfgPwd());
            }
            finally
            {
                File.Delete(soubor);
            }
        }

        [Fact]
        public void ChybejiciKlicSeNezapise()
        {
            // A setting the file does not hold is not added: the setter says false.
            string soubor = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName() + ".exe.config");
            File.WriteAllText(soubor, KonfiguraceServeru);
            try
            {
                ServerConfigurator conf = new ServerConfigurator(soubor);
                Assert.False(conf.SetNSPHost("nsp"));
                // The getter then returns null, showing that the failed setter added nothing.
                Assert.Null(conf.GetNSPHost());
            }
            finally
            {
                File.Delete(soubor);
            }
        }
    }
}
