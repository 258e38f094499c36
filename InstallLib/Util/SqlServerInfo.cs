/*
 * Finds SQL Server instances on the local network through the SQL Server Browser service. Seek
 * broadcasts a single byte to UDP port 1434 and collects replies until a deadline or a receive
 * timeout. Each valid reply's text goes to Parse, which builds one SqlServerInfo per instance.
 * Results keep arrival order, and no duplicates are removed.
 */
using System;
using System.Collections;
using System.Net;
using System.Net.Sockets;
using System.Text;

namespace Util
{
    /// <summary>
    /// SQL server nalezeny v siti: odpoved sluzby SQL Server Browser (UDP 1434) na vseobecny dotaz.
    /// </summary>
    public class SqlServerInfo
    {
        private const int BrowserPort = 1434;
        private const int TimeoutMs = 2000;

        public string ServerName;
        public string InstanceName;
        public string Version;
        public bool IsClustered;
        public string TcpPort;
        /// <summary>Browser integrovane prihlaseni nehlasi, predpoklada se, ze jde.</summary>
        public bool IntegratedSecurity = true;

        /// <summary>
        /// Rozesle dotaz na vsechny servery v siti a vrati ty, ktere odpovedi do uplynuti casu.
        /// </summary>
        public static SqlServerInfo[] Seek()
        {
            ArrayList list = new ArrayList();
            using (UdpClient udp = new UdpClient())
            {
                try
                {
                    udp.EnableBroadcast = true;
                    // A blocking Receive throws SocketException after 2000 ms without data. The
                    // catch block turns that into a normal end of the loop.
                    udp.Client.ReceiveTimeout = TimeoutMs;
                    udp.Send(new byte[] { 0x02 }, 1, new IPEndPoint(IPAddress.Broadcast, BrowserPort));
                    // The deadline is checked only between receives. A Receive started just before
                    // it can wait another full timeout, so Seek can take up to about twice
                    // TimeoutMs.
                    DateTime konec = DateTime.Now.AddMilliseconds(TimeoutMs);
                    while (DateTime.Now < konec)
                    {
                        IPEndPoint from = new IPEndPoint(IPAddress.Any, 0);
                        byte[] data = udp.Receive(ref from);
                        // 0x05, delka (2 bajty), text "ServerName;X;InstanceName;Y;...;;"
                        if (data.Length > 3 && data[0] == 0x05)
                            list.AddRange(Parse(Encoding.ASCII.GetString(data, 3, data.Length - 3)));
                    }
                }
                catch (SocketException)
                {
                    // vyprsel cas nebo sit neni dostupna: vraci se, co prislo
                }
            }
            // Converts the untyped list to a typed array. With no replies, the array is empty.
            return (SqlServerInfo[])list.ToArray(typeof(SqlServerInfo));
        }

        internal static ArrayList Parse(string text)
        {
            ArrayList list = new ArrayList();
            // Instances are separated by ";;". For example,
            // "ServerName;A;InstanceName;B;;ServerName;A;InstanceName;C;;" yields two entries.
            foreach (string instance in text.Split(new string[] { ";;" }, StringSplitOptions.RemoveEmptyEntries))
            {
                string[] parts = instance.Split(';');
                SqlServerInfo info = new SqlServerInfo();
                // Parts are read as key/value pairs. A trailing key without a value is ignored,
                // keys match case-insensitively, and unknown keys are skipped.
                for (int i = 0; i + 1 < parts.Length; i += 2)
                {
                    string value = parts[i + 1];
                    switch (parts[i].ToLowerInvariant())
                    {
                        case "servername": info.ServerName = value; break;
                        case "instancename": info.InstanceName = value; break;
                        // Only the exact text "Yes" sets IsClustered; any other value leaves it
                        // false.
                        case "isclustered": info.IsClustered = value == "Yes"; break;
                        case "version": info.Version = value; break;
                        case "tcp": info.TcpPort = value; break;
                    }
                }
                // An entry with no ServerName key is dropped.
                if (info.ServerName != null)
                    list.Add(info);
            }
            return list;
        }
    }
}
