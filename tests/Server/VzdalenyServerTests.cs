using System;
using System.IO;
using System.Runtime.Remoting;
using AspeServer.Interface;
using AspeServer.Jadro;
using Xunit;

namespace AspeTests.Server
{
    public class VzdalenyServerTests
    {
        [Fact]
        public void KlientZiskaServerPresTcpKanal_AVerzeJeVerzeServeru()
        {
            // The server's own remoting setup (AspeServer.exe.config beside AspeServer.exe: TCP
            // channel 8889, singleton modulAspeServer at objectUri AspeServer, the AspeServer
            // sink), as StartApp.StartServer loads it; the client asks this machine for it.
            string config = Path.Combine(Path.GetDirectoryName(typeof(modulAspeServer).Assembly.Location), "AspeServer.exe.config");
            RemotingConfiguration.Configure(config, false);

            IAspeServer server = (IAspeServer)Activator.GetObject(typeof(IAspeServer), "tcp://127.0.0.1:8889/AspeServer");

            Assert.True(RemotingServices.IsTransparentProxy(server));
            Assert.Equal(typeof(modulAspeServer).Assembly.GetName().Version, server.VerzeServeru);
        }
    }
}
