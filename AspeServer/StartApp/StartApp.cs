/*
 * Runs the server from the Windows tray and starts and stops the remoting server module, whose
 * instance is kept in a static field and exposed as AspeServer. The constructor builds the tray
 * icon and its context menu unless RunSingle is set. StartServer loads remoting settings from the
 * config file beside the executable, starts the module and wraps it in an aspeServerPlanovac; on
 * error it reports the exception and returns false. The exit and restart menu items ask for
 * confirmation and then stop the server before exiting or relaunching. Hovering over the icon
 * refreshes its tooltip with the server version and the number of logged-in users.
 */
using System;
using System.Runtime.Remoting.Channels;
using System.Windows.Forms;
using System.Threading;

using AspeServer.Jadro;
using static AspeServer.Jadro.STRINGS;
using System.Runtime.Remoting;
using System.Security.Cryptography;
using AspeServer.Jadro.Planovac;

namespace AspeServer.StartApp
{
    public class StartApp
    {
        /// <summary>
        /// Stays null when the instance is built with RunSingle true, so no tray handlers exist in
        /// that mode; notifyIcon_MouseMove still checks for null.
        /// </summary>
        public NotifyIcon notifyIcon;

        ContextMenu contextMenu;
        MenuItem menuItem_konec;
        MenuItem menuItem_info;
        MenuItem menuItem_separator;
        MenuItem menuItem_program;
        MenuItem menuItem_restart;
        MenuItem menuItem_build;
        MenuItem menuItem_copyright;

        /// <summary>
        /// Set by StartServer and reset to null by StopServer, so it is null before start, after
        /// stop, and when startup throws before the assignment.
        /// </summary>
        private static modulAspeServer _ASPEserver = null;
        private DateTime start;

        public static modulAspeServer AspeServer => _ASPEserver;

        /// <summary>
        /// Static re-entry guard for ZobrazInfo: while the modal info dialog runs its own message
        /// loop, further tray clicks can call ZobrazInfo again and must not open a second dialog.
        /// </summary>
        static bool info_zobrazeno = false;

        FormInfo frmInfo = null;

        private System.Windows.Forms.Timer timerNotify;


        /// <summary>
        /// With RunSingle true, no tray icon or menu is created and only StartServer/StopServer are
        /// meaningful.
        /// </summary>
        public StartApp(bool RunSingle)
        {
            if (!RunSingle)
            {
                VytvorNotifyIconServer();
                start = DateTime.Now;
            }
        }


        /// <summary>
        /// Vytvoření ikony ve Windows Traye
        /// </summary>
        /// <returns></returns>
        private void VytvorNotifyIconServer()
        {
            // Initialize Tray Icon
            this.notifyIcon = new NotifyIcon();
            this.notifyIcon.Icon = Resource.VratIkonu("resource_MF", "Aspe");
            this.notifyIcon.Text = "";
            this.notifyIcon.Visible = true;

            contextMenu = new ContextMenu();

            //MenuItmemKonecBehu
            this.menuItem_konec = new MenuItem();
            this.menuItem_konec.Index = 0;
            this.menuItem_konec.Text = Resource.VratString("resource_MF", STRINGS.menu_konecBehu);
            this.menuItem_konec.Click += new System.EventHandler(this.menuItem_konec_Click);

            //MenuItmemInfo
            this.menuItem_info = new MenuItem();
            this.menuItem_info.Index = 1;
            this.menuItem_info.Text = Resource.VratString("resource_MF", STRINGS.menu_Info);
            this.menuItem_info.DefaultItem = true;
            this.menuItem_info.Click += new System.EventHandler(this.menuItem_info_Click);

            this.menuItem_separator = new MenuItem();
            // A MenuItem whose text is "-" is drawn by WinForms as a separator line.
            this.menuItem_separator.Text = "-";

            this.menuItem_program = new MenuItem();
            this.menuItem_program.Text = Resource.VratString("resource_MF", STRINGS.strJmenoAplikace);
            this.menuItem_program.Enabled = false;

            this.menuItem_restart = new MenuItem();
            this.menuItem_restart.Text = StringResource.LoadString("strRestart");
            this.menuItem_restart.Enabled = true;
            this.menuItem_restart.Click += new System.EventHandler(menuItem_restart_Click);

            this.menuItem_build = new MenuItem();
            this.menuItem_build.Text = Resource.VratString("resource_MF", STRINGS.strBuild) + " " + Application.ProductVersion;
            this.menuItem_build.Enabled = false;

            this.menuItem_copyright = new MenuItem();
            this.menuItem_copyright.Text = string.Format("©{0} Example Software, s.r.o.", DateTime.Now.Year);
            this.menuItem_copyright.Enabled = false;

            this.contextMenu.MenuItems.AddRange(new MenuItem[] { menuItem_program, menuItem_build, menuItem_copyright, menuItem_separator, menuItem_info, menuItem_restart, menuItem_konec });

            this.notifyIcon.ContextMenu = this.contextMenu;
            this.notifyIcon.MouseMove += new MouseEventHandler(notifyIcon_MouseMove);
            this.notifyIcon.DoubleClick += new EventHandler(notifyIcon_DoubleClick);

            // The 1000 ms timeout is only a request, because Windows may apply its own minimum
            // display time.
            this.notifyIcon.ShowBalloonTip(1000, "Aspe Server", StringResource.LoadString("strServerSpusten"), ToolTipIcon.Info);

        }


        private void menuItem_restart_Click(object sender, EventArgs e)
        {
            // The single-instance mutex is closed before Application.Restart starts the new
            // process, so that process can acquire it. The server is stopped first as well, so it
            // is down before this process exits.
            if (MessageBox.Show(StringResource.LoadString("strRestertovat"), "Aspe", MessageBoxButtons.YesNo) == DialogResult.Yes)
            {
                if (Start.mutexServerInstance != null)
                {
                    Start.mutexServerInstance.Close();
                }
                modulAspeServer.StopServer();

                Application.Restart();
            }
        }


        /// <summary>
        /// zobrazeni formu s informacemi
        /// </summary>
        private void ZobrazInfo()
        {
            // On the first call, ShowDialog blocks until the form closes and then clears the flag
            // and the reference. A second call during that time only brings the open form to the
            // front.
            if (!info_zobrazeno)
            {
                info_zobrazeno = true;
                frmInfo = new FormInfo();
                frmInfo.ShowDialog();
                info_zobrazeno = false;
                frmInfo = null;
            }
            else
            {
                if (frmInfo != null)
                {
                    frmInfo.Activate();
                }
            }
        }

        /// <summary>
        /// obsluha dvojkliku na ikonu
        /// </summary>
        void notifyIcon_DoubleClick(object sender, EventArgs e)
        {
            ZobrazInfo();
        }

        /// <summary>
        /// obsluha polozky ukonceni behu
        /// </summary>
        void menuItem_konec_Click(object sender, EventArgs e)
        {
            if (MessageBox.Show(Resource.VratString("resource_MF", STRINGS.DotazUkoncit), "AspeServer", MessageBoxButtons.YesNo) == DialogResult.Yes)
            {
                // Steps run in this order: stop the server, hide the icon so it does not linger in
                // the tray after exit, detach the trace log listener if logging is on, then exit.
                StopServer();
                notifyIcon.Visible = false;
                if (Logging.LoggingEnabled)
                    Logging.RemoveTextWriterTraceListener(ServerTrace.TraceFileName);
                Application.Exit();
            }
        }

        /// <summary>
        /// kliknuti na polozku info
        /// </summary>
        void menuItem_info_Click(object sender, EventArgs e)
        {
            ZobrazInfo();
        }


        /// <summary>
        /// Zmena info na Notify Icon 
        /// </summary>
        void notifyIcon_MouseMove(object sender, MouseEventArgs e)
        {
            // verze serveru a pocet prihlasenych
            string s = "";
            if (notifyIcon != null)
            {
                try
                {
                    // Example: if the version line and the user-count line together come to 70
                    // characters, only the first 63 are kept.
                    s = $"{AspeServer.VerzeServeru}\n{Resource.VratString("resource_MF", STRINGS.strPocetUzivatelu)}: {modulAspeServer.PocetPrihlasenychUzivatelu}";
                    // NotifyIcon.Text rejects strings longer than 63 characters with an exception,
                    // so the text is truncated first.
                    if (s.Length > 63)
                    {
                        s = s.Substring(0, 63);
                    }
                }
                catch (Exception )
                {
                    // Any failure while building the text, such as a missing resource, leaves an
                    // empty tooltip instead of an error.
                    s = "";
                }
                finally
                {
                    notifyIcon.Text = s;
                }
            }
        }

        /// <summary>
        /// Always returns true. Unlike the restart handler, this also clears the static instance.
        /// </summary>
        public bool StopServer()
        {
            modulAspeServer.StopServer();
            _ASPEserver = null;

            return true;
        }

        public bool StartServer()
        {
            try
            {
                // The second argument (false) means no security checks are requested for the
                // configured channels.
                RemotingConfiguration.Configure(Application.StartupPath + "\\" + "AspeServer.exe.config", false);

                _ASPEserver = modulAspeServer.StartServer();
                // The scheduler is given the newly started server instance.
                aspeServerPlanovac aspePl = new aspeServerPlanovac(_ASPEserver);
            }
            catch (Exception e)
            {
                // Any exception (preferably a communication exception) here means that the server 
                // could not be started so return false.
                AspeZpracovaniChyby.ZpracujChybu(this, new ThreadExceptionEventArgs(e));
                // The error has already been handed to the shared error handler, so the caller
                // only needs the false result.
                return false;
            }

            return true;
        }
    }


    internal static class ServerTrace
    {
        /// <summary>
        /// The trace log sits in the shared log directory. The exit handler uses this same path to
        /// detach the listener.
        /// </summary>
        public static string TraceFileName => AspeSdilene.Tools.CestaProUkladaniLogu + "\\AspeServerTrace.log";
    }


    public class RemUtils
    {
        private static void DumpTypeEntries(Array arr)
        {
            foreach (Object e in arr)
            {
            }
        }

        /// <summary>
        /// Writes the name and priority of each registered remoting channel to the console.
        /// </summary>
        public static void DumpAllInfoAboutRegisteredRemotingTypes()
        {
            DumpTypeEntries(RemotingConfiguration.GetRegisteredActivatedClientTypes());
            DumpTypeEntries(RemotingConfiguration.GetRegisteredActivatedServiceTypes());
            DumpTypeEntries(RemotingConfiguration.GetRegisteredWellKnownClientTypes());
            DumpTypeEntries(RemotingConfiguration.GetRegisteredWellKnownServiceTypes());

            foreach (IChannel c in ChannelServices.RegisteredChannels)
            {
                Console.WriteLine("Channel Name: {0}", c.ChannelName);
                Console.WriteLine("Channel Priority: {0}", c.ChannelPriority);
            }

        }
    }
}
