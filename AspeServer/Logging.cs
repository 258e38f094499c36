using System;
using System.Configuration;
using System.Diagnostics;

namespace AspeServer
{
    /// <summary>
    /// Přepínače ladicího protokolu serveru (system.diagnostics/switches v AspeServer.exe.config).
    /// </summary>
    public class Switches
    {
        public static readonly BooleanSwitch MemorySwitch = new BooleanSwitch("MemorySwitch", "Uvolňování paměti");
        public static readonly BooleanSwitch LoginSwitch = new BooleanSwitch("LoginSwitch", "Přihlašování uživatelů");
        public static readonly BooleanSwitch RemotePrvek = new BooleanSwitch("RemotePrvek", "Vzdálené prvky");
        public static readonly BooleanSwitch RemoteSwitch = new BooleanSwitch("RemoteSwitch", "Remoting");
        public static readonly BooleanSwitch RemoteModul = new BooleanSwitch("RemoteModul", "Moduly přes remoting");
    }

    /// <summary>
    /// Ladicí protokol serveru přes System.Diagnostics.Trace do souboru AspeServerTrace.log.
    /// </summary>
    public class Logging
    {
        /// <summary>Protokol je zapnut, když je zapnut některý z přepínačů.</summary>
        public static bool LoggingEnabled
        {
            get
            {
                return Switches.MemorySwitch.Enabled || Switches.LoginSwitch.Enabled
                    || Switches.RemotePrvek.Enabled || Switches.RemoteSwitch.Enabled || Switches.RemoteModul.Enabled;
            }
        }

        /// <summary>Zapíše zprávu do protokolu, je-li zapnut daný přepínač.</summary>
        public static void LogOut(bool zapnuto, string kde, string zprava)
        {
            if (zapnuto)
            {
                Trace.WriteLine(string.Format("{0:yyyy-MM-dd HH:mm:ss.fff} {1}: {2}", DateTime.Now, kde, zprava));
                Trace.Flush();
            }
        }

        /// <summary>Přidá posluchače zapisujícího do souboru.</summary>
        public static void AddTextWriterTraceListener(string soubor)
        {
            Trace.Listeners.Add(new TextWriterTraceListener(soubor, soubor));
        }

        /// <summary>Odebere a zavře posluchače zapisujícího do souboru.</summary>
        public static void RemoveTextWriterTraceListener(string soubor)
        {
            TraceListener l = Trace.Listeners[soubor];
            if (l != null)
            {
                l.Flush();
                l.Close();
                Trace.Listeners.Remove(l);
            }
        }
    }
}
