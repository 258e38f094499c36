/*
 * Checks that ClientReciever raises InvokeClientMethod with the message type, text and the
 * client's IDProcesu, and that Renewal extends the lease only for a client that answers the probe.
 */
using System;
using Xunit;

namespace AspeTests.RemoteClient
{
    public class RemoteClientTests
    {
        [Fact]
        public void ZpravaServeruPrijdeSIdProcesuKlienta()
        {
            var klient = new global::RemoteClient.RemoteClient { IDProcesu = 42 };
            global::RemoteClient.RemoteEventArgs prijato = null;
            klient.InvokeClientMethod += (s, e) => prijato = e;

            klient.ClientReciever(3, "zprava");

            Assert.Equal(3, prijato.TypZpravy);
            Assert.Equal("zprava", prijato.Zprava);
            Assert.Equal(42, prijato.IDProcesu);
        }

        [Fact]
        public void ZivotnostSeProdluziJenOdpovidajicimuKlientovi()
        {
            var klient = new global::RemoteClient.RemoteClient();
            // With no handler, FlagPripojeni stays unset and Renewal returns TimeSpan.Zero.
            Assert.Equal(TimeSpan.Zero, klient.Renewal(null));

            // The client answers the probe (type -1) the way AppForm's handler does.
            klient.InvokeClientMethod += (s, e) => { if (e.TypZpravy == -1) klient.FlagPripojeni = true; };
            // Once a handler sets FlagPripojeni for type -1, Renewal grants five minutes.
            Assert.Equal(TimeSpan.FromMinutes(5), klient.Renewal(null));
        }
    }
}
