using System;
using System.Threading;
using System.Windows.Forms;

using AspeServer.Jadro;

namespace AspeServer.StartApp
{
    /// <summary>
    /// Vstupní bod serveru: jediná instance (mutex), ikona v trayi (StartApp), start serveru
    /// a smyčka zpráv.
    /// </summary>
    public static class Start
    {
        /// <summary>
        /// Mutex jediné instance serveru; StartApp ho před restartem uvolní.
        /// </summary>
        public static Mutex mutexServerInstance;

        [STAThread]
        static int Main(string[] args)
        {
            bool ok;
            mutexServerInstance = new Mutex(true, "AspeServerInstance", out ok);
            if (!ok)
            {
                // server už běží
                return -1;
            }

            if (Logging.LoggingEnabled)
                Logging.AddTextWriterTraceListener(ServerTrace.TraceFileName);

            StartApp app = new StartApp(false);
            app.StartServer();
            Application.Run();
            return 0;
        }
    }
}
