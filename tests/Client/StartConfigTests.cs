/*
 * Both tests read the AspeClient.exe.config that sits beside the test assembly. The first runs the
 * settings reads inside a new AppDomain whose configuration file is that file and gets the values
 * back through the domain's data slots. The second takes the url by node position as raw XML and
 * compares its host with the one the configuration API gives.
 */
using System;
using System.IO;
using System.Configuration;
using System.Xml;
using AspeClient.Tools;
using AspeSdilene.Kodovani;
using Xunit;

namespace AspeTests.Client
{
    /// <summary>
    /// The client's start reads its settings from AspeClient.exe.config as Main does: the coded
    /// "rezim" decoded with Kodovani, the server url and the client port.
    /// </summary>
    public class StartConfigTests
    {
        [Fact]
        public void ShippedConfigStartsInNetworkModeAgainstThisMachine()
        {
            string adresar = AppDomain.CurrentDomain.BaseDirectory;
            AppDomainSetup setup = new AppDomainSetup
            {
                ApplicationBase = adresar,
                ConfigurationFile = Path.Combine(adresar, "AspeClient.exe.config")
            };
            // A new domain is needed because a domain's configuration file is set when it is
            // created.
            AppDomain domena = AppDomain.CreateDomain("AspeClientStart", null, setup);
            try
            {
                // DoCallBack runs the static method inside the new domain; its string results come
                // back through GetData.
                domena.DoCallBack(NactiNastaveniJakoMain);
                Assert.Equal("network", domena.GetData("rezim"));
                Assert.StartsWith("tcp://127.0.0.1:", (string)domena.GetData("url"));
                Assert.Equal("0", domena.GetData("port_client"));
            }
            finally
            {
                // Unloading in finally frees the domain even when an assertion fails.
                AppDomain.Unload(domena);
            }
        }

        [Fact]
        public void AspeUpdateFindsTheHostOfTheClientsUrlByPosition()
        {
            string soubor = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "AspeClient.exe.config");
            XmlDocument doc = new XmlDocument();
            doc.Load(soubor);
            // as UpdateForm.ThreadProc: the node by position, the host between the last '/' and the ':' before the port
            string adresa = doc.ChildNodes[1].ChildNodes[2].ChildNodes[0].ChildNodes[0].InnerXml;
            int dvojtecka = adresa.LastIndexOf(':');
            int lomitko = adresa.LastIndexOf('/', dvojtecka);
            string server = adresa.Substring(lomitko + 1, dvojtecka - lomitko - 1);

            ExeConfigurationFileMap mapa = new ExeConfigurationFileMap { ExeConfigFilename = soubor };
            Configuration konfigurace = ConfigurationManager.OpenMappedExeConfiguration(mapa, ConfigurationUserLevel.None);
            // Uri parses the same url setting separately, so the position-based read must find the
            // same host.
            Assert.Equal(new Uri(konfigurace.AppSettings.Settings["url"].Value).Host, server);
        }

        private static void NactiNastaveniJakoMain()
        {
            AppDomain d = AppDomain.CurrentDomain;
            d.SetData("rezim", new Kodovani().DekodujJakoRetezec(SdileneObjekty.GetAppConfigSettings("rezim")));
            d.SetData("url", SdileneObjekty.GetAppConfigSettings("url"));
            d.SetData("port_client", SdileneObjekty.GetAppConfigSettings("port_client"));
        }
    }
}
