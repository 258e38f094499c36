using System;
using System.Collections;
using System.Reflection;
using System.Runtime.Remoting;
using System.Runtime.Remoting.Channels;
using System.Runtime.Remoting.Channels.Tcp;
using System.Runtime.Remoting.Messaging;
using System.Runtime.Serialization;
using System.Runtime.Serialization.Formatters;
using AspeClient;
using AspeClient.Tools;
using AspeSdilene;
using AspeServer.Interface;
using AspeServer.Jadro;
using Xunit;

namespace AspeTests.Client
{
    /// <summary>
    /// Okna, která hlavní okno otevírá: změna hesla po přihlášení a tlačítka TELDAREL-STOP.
    /// Volání serveru jdou přes remoting na server spuštěný v procesu testů (jako ve VzdalenyServerTests)
    /// jménem klienta přihlášeného k firmě, jejíž databáze neodpovídá: server odpoví svou chybou databáze.
    /// </summary>
    public class HlavniOknoTests
    {
        [Fact]
        public void ZmenaHesla_NoveHesloDvakratStejneANeprazdne()
        {
            Assert.Null(ChangePasswordForm.ZkontrolujHesla("stare", "stare", "nove1", "nove1"));
            Assert.Equal("Původní heslo není správné.", ChangePasswordForm.ZkontrolujHesla("stare", "jine", "nove1", "nove1"));
            Assert.Equal("Nové heslo nesmí být prázdné.", ChangePasswordForm.ZkontrolujHesla("stare", "stare", "  ", "  "));
            Assert.Equal("Nové heslo a jeho potvrzení se neshodují.", ChangePasswordForm.ZkontrolujHesla("stare", "stare", "nove1", "nove2"));
        }

        [Fact]
        public void Stop_SpusteniAUkonceniDojdouNaServerAHlasiChybuDatabaze()
        {
            SdileneObjekty.AspeServer = PripojServer();
            using (frmSTOP okno = new frmSTOP())
            using (new FirmaBezDatabaze())
            {
                // Zpráva jde jen přihlášeným uživatelům firmy; žádný není, server jen odpoví.
                okno.ZasliZpravu("STOP", 1);

                AspeException e = Assert.Throws<AspeException>(() => okno.SpustStop(1));
                Assert.Equal(ErrorID.NepripojenoKSQLDB, e.ID);
                Assert.Equal(ErrorID.NepripojenoKSQLDB, Assert.Throws<AspeException>(() => okno.UkonciStop(1)).ID);
            }
        }

        [Fact]
        public void OdeslaniSPP_DojdeNaServerAHlasiChybuDatabaze()
        {
            SdileneObjekty.AspeServer = PripojServer();
            using (TELDARELStopOdeslaniSPP okno = new TELDARELStopOdeslaniSPP())
            using (new FirmaBezDatabaze())
            {
                AspeException e = Assert.Throws<AspeException>(() => okno.OdesliSPP(2024));
                Assert.Equal(ErrorID.NepripojenoKSQLDB, e.ID);
            }
        }

        private static string _adresaServeru;

        /// <summary>
        /// Server jako v AspeServer.exe.config (singleton modulAspeServer za binárním formátovačem a
        /// AspeServerSink) na vlastním kanálu a adrese, aby se nepotkal s VzdalenyServerTests, který
        /// konfiguraci serveru načítá sám; vrátí jeho proxy, jak ji má klient.
        /// </summary>
        private static IAspeServer PripojServer()
        {
            if (_adresaServeru == null)
            {
                Hashtable vlastnosti = new Hashtable { { "name", "tcpHlavniOkno" }, { "port", 0 }, { "machineName", "127.0.0.1" } };
                BinaryServerFormatterSinkProvider formatovac = new BinaryServerFormatterSinkProvider { TypeFilterLevel = TypeFilterLevel.Full };
                formatovac.Next = new AspeServerSinkProvider();
                TcpChannel kanal = new TcpChannel(vlastnosti, new BinaryClientFormatterSinkProvider(), formatovac);
                ChannelServices.RegisterChannel(kanal, false);
                RemotingConfiguration.RegisterWellKnownServiceType(typeof(modulAspeServer), "HlavniOkno/AspeServer", WellKnownObjectMode.Singleton);
                _adresaServeru = kanal.GetUrlsForUri("HlavniOkno/AspeServer")[0];
            }
            return (IAspeServer)Activator.GetObject(typeof(IAspeServer), _adresaServeru);
        }

        /// <summary>
        /// Správce firmy, jejíž SQL Server neodpovídá (port 1 tohoto počítače), jako správce, na
        /// kterého server volání klienta (AspeStorage s jeho guidem) odkáže.
        /// </summary>
        private sealed class FirmaBezDatabaze : IDisposable
        {
            private static readonly FieldInfo SpravceServeru =
                typeof(modulAspeServer).GetField("_modulAspeSpravce_thread", BindingFlags.NonPublic | BindingFlags.Static);

            private readonly object _puvodni = SpravceServeru.GetValue(null);

            public FirmaBezDatabaze()
            {
                modulSpravce spravce = (modulSpravce)FormatterServices.GetUninitializedObject(typeof(modulSpravce));
                typeof(modulSpravce).GetField("_tabulky", BindingFlags.NonPublic | BindingFlags.Instance)
                    .SetValue(spravce, new global::AspeServer.SpravceTabulek("127.0.0.1,1", "aspe_firma", "", "", "SQL"));
                SpravceServeru.SetValue(null, spravce);
                CallContext.SetData("ASPE", new AspeStorage { ClientGuid = Guid.NewGuid().ToString() });
            }

            public void Dispose()
            {
                CallContext.FreeNamedDataSlot("ASPE");
                SpravceServeru.SetValue(null, _puvodni);
            }
        }
    }
}
