/*
 * Decides whether a remoting client may connect. When the LocalIPs setting is blank, every
 * endpoint is accepted. Otherwise only addresses that resolve to loopback or to one of this
 * machine's own addresses pass; the setting's content itself is not compared. Each verdict is
 * cached per address text for ten minutes of inactivity, and identities are always accepted and
 * only traced.
 */
using System;
using System.Diagnostics;
using System.Net;
using System.Net.Sockets;
using System.Runtime.Caching;
using System.Runtime.Remoting.Channels;
using System.Security.Principal;

namespace AspeServer.Jadro
{
    public class AuthorizationModule : IAuthorizeRemotingConnection
    {
        #region IAuthorizeRemotingConnection Members

        public bool IsConnectingEndPointAuthorized(EndPoint endPoint)
        {
            Trace.WriteLine("Connecting IP: " + endPoint);
            if (string.IsNullOrWhiteSpace(SdileneObjekty.ApplicationSetting.LocalIPs))
                return true;

            IPEndPoint ipEndPoint = endPoint as IPEndPoint;
            // An endpoint that is not an IPEndPoint passes only if it reports neither an IPv4 nor
            // an IPv6 address family.
            if (ipEndPoint == null)
                return endPoint.AddressFamily != AddressFamily.InterNetwork && endPoint.AddressFamily != AddressFamily.InterNetworkV6;

            IPAddress address = ipEndPoint.Address;
            if (address.AddressFamily == AddressFamily.InterNetworkV6 && address.IsIPv4MappedToIPv6)
                address = address.MapToIPv4();

            return IsCachedLocalIpAddress(address.ToString());
        }

        public bool IsConnectingIdentityAuthorized(IIdentity identity)
        {
            Trace.WriteLine("Connecting identity: " + identity.Name);
            return true;
        }

        #endregion

        private static bool IsCachedLocalIpAddress(string iphost)
        {
            ObjectCache cache = MemoryCache.Default;
            bool result = false;

            // Uses the process-wide default MemoryCache. A cached entry that is not a bool counts
            // as not authorized.
            if (cache[iphost] == null)
            {
                var policy = new CacheItemPolicy();
                // The sliding expiration resets on each read, so an address that keeps connecting
                // is not re-resolved while it stays active.
                policy.SlidingExpiration = TimeSpan.FromMinutes(10);
                result = IsLocalIpAddress(iphost);
                
                cache.Set(iphost, result, policy);
            }
            else
            {
                result = cache[iphost] is bool && (bool)cache[iphost];
            }

            return result;
        }
        private static bool IsLocalIpAddress(string host)
        {
            // Any DNS failure is swallowed and the address is treated as not local, so the
            // connection is refused.
            try
            {
                // get host IP addresses
                IPAddress[] hostIPs = Dns.GetHostAddresses(host);
                // get local IP addresses
                IPAddress[] localIPs = Dns.GetHostAddresses(Dns.GetHostName());

                // test if any host IP equals to any local IP or to localhost
                foreach (IPAddress hostIP in hostIPs)
                {
                    // is localhost
                    if (IPAddress.IsLoopback(hostIP))
                        return true;
                    // is local address
                    foreach (IPAddress localIP in localIPs)
                    {
                        if (hostIP.Equals(localIP))
                            return true;
                    }
                }
            }
            catch { }
            return false;
        }
    }
}
