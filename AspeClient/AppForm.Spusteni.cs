/*
 * Starts the client process and connects its main form to the remoting layer. Main decodes the run
 * mode from configuration and, in network mode, allows one running copy per client port. A second
 * copy broadcasts WM_SHOWME, which the first copy's WndProc handles by calling ShowMe. On load the
 * form registers an IPC or TCP server channel, publishes the RemoteClient singleton under
 * AspeClientObj and connects, after which ServerPripojen switches the whole UI between logged-in
 * and logged-out states, building or tearing down the modules. Unhandled exceptions go first to
 * the shared error handler, then to the Windows event log, and finally to a message box.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Drawing;
using System.Windows.Forms;
using System.Runtime.InteropServices;
using System.Runtime.Remoting;
using System.Runtime.Remoting.Channels;
using System.Runtime.Remoting.Channels.Http;
using System.Runtime.Remoting.Services;
using System.Runtime.Remoting.Messaging;
using System.Reflection.Emit;
using System.Threading;

using AspeClient.Tools;
using AspeSdilene;
using AspeClient.SdileneCtrls.MenuControl;
using UtilityLibrary.CommandBars;
using UtilityLibrary.Win32;
using RemoteClient;
using AspeServer.Interface;
using AspeSdilene.Kodovani;

using AspeClient.modulAspe;
using AspeClient.modulVyrobniPlan;
using AspeClient.modulNabidky;
using AspeClient.modulRealizace;
using AspeClient.modulCiselniky;
using AspeClient.modulWorkflow;
using AspeClient.modulHGM;
using AspeClient.modulZBV;
using AspeClient.modulSouhrnyRozpocet;
using AspeClient.modulMonitoring;
using System.Security.Permissions;
using AspeClient.modulDMS;

namespace AspeClient
{
    public partial class AppForm : AspeBaseForm
    {
        private void InitializeComponentLocale()
        {
            // Sets the action control's tooltip from the string resources, so it follows the UI
            // culture set in Main before the form is created.
            this.c1comAkce.ToolTipText = StringResourceSA.LoadString("c1comAkce.ToolTipText");
            System.Threading.Thread.Sleep(1);
        }

        public override string ContextHelpID
        {

            get
            {
                // Combines the form's full type name with the running module's type, separated by
                // "#", so each module gets its own help context under the same form; it needs
                // _bezici_modul to be set, or reading it throws.
                return this.GetType().FullName + "#" + _bezici_modul.TypModulu.ToString();
            }
        }

        /// <summary>
        /// Hlavní vstupní bod aplikace.
        /// </summary>
        [STAThread]
        [SecurityPermission(SecurityAction.Demand, Flags = SecurityPermissionFlag.ControlAppDomain)]
        static int Main(string[] args)
        {
            ISUpdater.Update();

            bool ok;

            // SetCompatibleTextRenderingDefault and SetUnhandledExceptionMode must run before the
            // first window is created, which is why they come before any form or message box here.
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
            Application.SetUnhandledExceptionMode(UnhandledExceptionMode.Automatic);
            // ThreadExit is where MessageBoxManager is unregistered, pairing with the Register
            // call made further down.
            Application.ThreadExit += new EventHandler(Application_ThreadExit);

            string runctrl;

            try
            {
                // The run mode is stored encoded and must decode to exactly "single" or "network".
                // Any other value, or a failure while reading or decoding, is reported as a
                // configuration error, and Main returns -1 before any UI exists.
                runctrl = (new Kodovani()).DekodujJakoRetezec(SdileneObjekty.GetAppConfigSettings("rezim"));
                switch (runctrl)
                {
                    case "single":
                        _runsingle = true;
                        break;
                    case "network":
                        _runsingle = false;
                        break;
                    default:
                        throw new Exception(SdileneObjekty.ChyboveHlaseni(ErrorID.ChybneParametry));
                }
            }
            catch (Exception e)
            {
                ok = false;
                AspeZpracovaniChyby.ZpracujChybu(null, new ThreadExceptionEventArgs(new AspeException(ErrorID.ChybaKonfigurace, SdileneObjekty.ChyboveHlaseni(ErrorID.ChybaKonfigurace), e)));
                return -1;
            }

            ok = false;
            bool tmpflag = true;
            // portos stays empty in single mode, and a configured client port of "0" is also
            // treated as empty, so both cases skip the single-instance mutex below.
            string portos = "";
            if (!_runsingle)
            {
                portos = SdileneObjekty.GetAppConfigSettings("port_client");
                if (portos == "0")
                {
                    portos = "";
                }
            }
            if (portos.Length > 0)
            {
                try
                {
                    // The mutex name carries the port, so two clients on different ports can run
                    // side by side while a second client on the same port gets ok == false. For
                    // example, port 9000 gives the name AspeClientInstance9000.
                    mutexClientInstance = new System.Threading.Mutex(true, "AspeClientInstance" + portos, out ok);

                    // tmpflag is cleared only after the mutex was created without an exception. If
                    // the constructor throws ApplicationException, tmpflag stays true and Main
                    // falls into the branch for an already running instance.
                    tmpflag = false;
                }
                catch (ApplicationException)
                {
                }
            }
            else
            {
                // With no port there is nothing to guard, so startup proceeds as if this were the
                // only instance.
                tmpflag = false;
                ok = true;
            }

            // Reached only when this process owns the new mutex or no mutex was needed; otherwise
            // the else branch below hands control to the existing instance.
            if (ok && !tmpflag)
            {
                //initialize culture and user interface culture of calling thread
                System.Threading.Thread.CurrentThread.CurrentCulture = new System.Globalization.CultureInfo(SdileneObjekty.GetAppConfigSettings("culture"));
                // Both the formatting culture and the UI culture come from the same "culture"
                // setting, so resource lookups and number or date formats agree.
                System.Threading.Thread.CurrentThread.CurrentUICulture = new System.Globalization.CultureInfo(SdileneObjekty.GetAppConfigSettings("culture"));

                try
                {
                    // Replaces the captions of the standard message-box buttons with localized
                    // texts. A failure here is swallowed, and the boxes then keep the system
                    // captions.
                    System.Windows.Forms.MessageBoxManager.Yes = StringResourceSA.LoadString("strMessageBoxYes");
                    System.Windows.Forms.MessageBoxManager.No = StringResourceSA.LoadString("strMessageBoxNo");
                    System.Windows.Forms.MessageBoxManager.Cancel = StringResourceSA.LoadString("strMessageBoxCancel");
                    System.Windows.Forms.MessageBoxManager.Abort = StringResourceSA.LoadString("strMessageBoxAbort");
                    System.Windows.Forms.MessageBoxManager.Ignore = StringResourceSA.LoadString("strMessageBoxIgnore");
                    System.Windows.Forms.MessageBoxManager.Retry = StringResourceSA.LoadString("strMessageBoxRetry");
                    System.Windows.Forms.MessageBoxManager.Register();
                }
                catch (Exception)
                {
                }
                ok = true;

                if (args.Length > 0)
                {
                    //s parametrem /r se maze ulozena konfigurace
                    if (args[0].ToLower() == "/r" || args[0].ToLower() == "-r")
                    {
                        //mazeme registry
                        try
                        {
                            Konfigurace.SmazKonfigurace();
                            System.Windows.Forms.MessageBox.Show(StringResourceSA.LoadString("strUlozisteByloSmazano"), "Aspe", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                        }
                        catch (Exception e)
                        {
                            System.Windows.Forms.MessageBox.Show(StringResourceSA.LoadString("strUlozisteNebyloSmazano") + "\r\n\r\n" + e.Message, "Aspe", MessageBoxButtons.OK, MessageBoxIcon.Error);
                        }
                        return 0;
                    }                    
                }

                if (ok)
                { //Appplication se spousti, kdyz se zadana konfigurace zdarila
                    if (_runsingle)
                    {
                        // In single mode the client must be started with "-AspeSingle" as its
                        // exact, case-sensitive first argument; otherwise it shows a stop message
                        // and returns -1.
                        if (args.Length == 0 || args[0] != "-AspeSingle")
                        {
                            string resource_hlaseni = AspeClient.Tools.Resource.VratString("resource_MF", AspeClient.Tools.STRINGS.strClientNelzeSpustitPrimo);
                            string resource_titulek = AspeClient.Tools.Resource.VratString("resource_MF", AspeClient.Tools.STRINGS.strClientNelzeSpustitPrimo_caption);
                            System.Windows.Forms.MessageBox.Show((System.Windows.Forms.IWin32Window)null, resource_hlaseni, resource_titulek, MessageBoxButtons.OK, MessageBoxIcon.Stop);
                            return -1;
                        }
                    }
                    // vlozeni handleru
                    Application.ThreadException += new ThreadExceptionEventHandler(AspeZpracovaniChyby.ZpracujChybu);
                    // Both handlers are attached before the form is constructed, so exceptions
                    // thrown in the constructor or during Application.Run reach
                    // AspeZpracovaniChyby as well.
                    System.AppDomain.CurrentDomain.UnhandledException += new UnhandledExceptionEventHandler(CurrentDomain_UnhandledException);
                    try
                    {
                        AppForm appForm = new AppForm();
                        appForm.rezim = runctrl;

                        // The parsed arguments are kept on the form; ServerPripojen later reads
                        // the "ModulLight" entry from them.
                        appForm.cmdLine = new Arguments(args);

                        appForm.SystemColorsChanged += new EventHandler(ReBar.UpdateBandsColors);
                        // With common controls version 6 or later the form uses the system Control
                        // colour; with older versions it falls back to the VS.NET-style colour
                        // from UtilityLibrary.
                        if (IsCommonCtrl6())
                        {
                            appForm.BackColor = SystemColors.Control;
                        }
                        else
                        {
                            appForm.BackColor = UtilityLibrary.General.ColorUtil.VSNetControlColor;
                        }

                        Application.Run(appForm);
                    }
                    catch (System.IO.FileNotFoundException ex)
                    {
                        // A missing Crystal Reports assembly gets an extra explanatory line before
                        // the loader's message; any other missing file shows only the message.
                        if (ex.Message.Contains("CrystalDecisions.Windows.Forms"))
                        {
                            System.Windows.Forms.MessageBox.Show(StringResourceSA.LoadString("strCrystalReportNenalezen") + System.Environment.NewLine + ex.Message, "Aspe");
                        }
                        else
                        {
                            System.Windows.Forms.MessageBox.Show(ex.Message, "Aspe");
                        }
                    }
                    catch (Exception ex2)
                    {
                        AspeZpracovaniChyby.ZpracujChybu(null, new ThreadExceptionEventArgs(ex2));
                    }
                }
            }
            else
            {
                if (!_runsingle)
                {
                     // Here a copy is already running on the same port. After informing the user,
                     // WM_SHOWME is broadcast to all top-level windows so the running copy's
                     // WndProc can bring its window forward.
                     MessageBox.Show(StringResourceSA.LoadString("strAplikaceSpustena"));
                    NativeMethods.PostMessage((IntPtr)NativeMethods.HWND_BROADCAST, NativeMethods.WM_SHOWME,
                    IntPtr.Zero, IntPtr.Zero);
                }
                return 0;
            }
            return 0;
        }

        private static void Application_ThreadExit(object sender, EventArgs e)
        {
            try
            {
                // Pairs with MessageBoxManager.Register in Main; any failure during shutdown is
                // ignored.
                System.Windows.Forms.MessageBoxManager.Unregister();
            }
            catch (Exception ex)
            {
            }
        }

        protected override void WndProc(ref Message m)
        {
            // WM_SHOWME is sent by a second instance in network mode. The message still goes on to
            // base.WndProc, so normal processing is not skipped.
            if (m.Msg == NativeMethods.WM_SHOWME)
            {
                ShowMe();
            }
            base.WndProc(ref m);
        }

        private void ShowMe()
        {
            // Restores a minimized window first, because toggling TopMost alone does not
            // un-minimize it.
            if (WindowState == FormWindowState.Minimized)
            {
                WindowState = FormWindowState.Normal;
            }
            // get our current "TopMost" value (ours will always be false though)
            bool top = TopMost;
            // make our form jump to the top of everything
            TopMost = true;
            // set it back to whatever it was
            TopMost = top;
        }

        private static bool IsCommonCtrl6()
        {
            DLLVERSIONINFO dllVerInfo = new DLLVERSIONINFO();
            // cbSize must hold the structure size before the call so the version function knows
            // which layout to fill. Only the major version is used, so 6.x returns true and 5.x
            // returns false.
            dllVerInfo.cbSize = Marshal.SizeOf(typeof(DLLVERSIONINFO));
            int retval = WindowsAPI.GetCommonControlDLLVersion(ref dllVerInfo);
            return dllVerInfo.dwMajorVersion >= 6;
        }

        /// <summary>
        /// Zabrání pádům aplikace při nedostupném serveru.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        static void CurrentDomain_UnhandledException(object sender, UnhandledExceptionEventArgs e)
        {

            // handled becomes true only if the shared error handler returned normally; the finally
            // block then just exits the application.
            bool handled = false;
            try {
                //Show error dialog
                Exception ex = (Exception) e.ExceptionObject;
                AspeZpracovaniChyby.ZpracujChybu(sender, new ThreadExceptionEventArgs(ex));
                handled = true;
            }
            finally {

                if(!handled)
                {
                    try{
                        Exception ex = (Exception) e.ExceptionObject;

                        // Fallback when the error handler itself failed: the message and stack
                        // trace are written to the Windows "Application" event log under this
                        // source, which is created on first use.
                        string source = "ASPE9_UnhandledException";
                        string log = "Application";
                        string hlaseni = StringResourceSA.LoadString("strErrorContactAdm") + "\n\n";
                        if(!System.Diagnostics.EventLog.SourceExists(source)){
                            System.Diagnostics.EventLog.CreateEventSource(source, log);
                        }
                        System.Diagnostics.EventLog myLog = new System.Diagnostics.EventLog();
                        myLog.Source = source;
                        myLog.WriteEntry(hlaseni + ex.Message + "\n\nStack Trace:\n" + ex.StackTrace);
                    }catch(Exception ex)
                    {
                        // If event logging fails too, a plain message box is the last resort, and
                        // Application.Exit runs in finally even if showing the box throws.
                        try{
                            //MessageBox may fail in some specifal cases. Let's play it safe
                            MessageBox.Show(StringResourceSA.LoadString("strFatalNonUIError") +
                                "\r\n" + ex.Message,
                                StringResourceSA.LoadString("strErrorNonUI"), MessageBoxButtons.OK, MessageBoxIcon.Error);
                    
                        }finally{
                            Application.Exit();
                        }
                    }
                }
                else
                {
                    Application.Exit();
                }

            }

        }



        #region Client - Server

        /// <summary>
        /// Vlastnost zajistuje informace, zda je uzivatel prihlasen na server
        /// a provadi odpovidajici akce
        /// </summary>
        public bool ServerPripojen
        {
            get
            {
                // Returns the stored flag only; all side effects happen in the setter.
                return _server_pripojen;
            }
            set
            {
                // The flag is stored before the UI is updated, so code called below that reads
                // ServerPripojen already sees the new state.
                _server_pripojen = value;
                if (_server_pripojen)
                {
                    this.btnOdhlasit.Text = StringResourceSA.LoadString("strOdhlasit");
                    odhlasit = true;
                    ciselnikyToolStripMenuItem.Enabled = true;
                    admToolStripMenuItem.Enabled = true;
                    nastaveniToolStripMenuItem.Enabled = true;
                    btDZ.Enabled = true;
                    // DMS is enabled only when licensed. Workflow needs both a licence and a
                    // workflow role other than Zadne, and is explicitly disabled when the licence
                    // is missing.
                    if (licenceDMS())
                    {
                        but_DMS.Enabled = true;
                    }
                    if (licenceWorkflow())
                    {
                        butWF.Enabled = pravaWorkflow() != modulWorkflow.PomocneEnumy.Role.Zadne;
                    }
                    else
                    {
                        butWF.Enabled = false;
                    }
                    panel2.Visible = true;
                    sbpUzivatel.Text = SdileneObjekty.ModulASPESpravce.JmenoAktualnihoUzivatele;

                    // Shows the server version with four components, for example 9.1.2.3.
                    sbpVerze.Text = SdileneObjekty.AspeServer.VerzeServeru.ToString(4);

                    // The TELDAREL controls are hidden and the status panel collapsed first, so
                    // they stay hidden whenever TELDAREL is off.
                    menuButtonStop.Visible = false;
                    menuButtonPravaStop.Visible = false;
                    menuButtonSPPTeldarelStop.Visible = false;
                    statusBarTeldarelStop.Width = 0;
                    if (SdileneObjekty.ModulASPESpravce.TELDAREL)
                    {
                        // When the STOP state is active, the status-bar panel is widened to 230 to
                        // show it. Only planners get the stop menu buttons, and the rights-stop
                        // button appears for them only while STOP is active.
                        bool ndsstop = SdileneObjekty.AspeServer.ZjistiZdaJeTeldarelSTOP();
                        if (ndsstop)
                        {
                            statusBarTeldarelStop.Width = 230;
                        }
                        else
                        {
                            statusBarTeldarelStop.Width = 0;
                        }
                        
                        if (SdileneObjekty.AspeServer.JeUzivatelPlanovac(SdileneObjekty.ModulASPESpravce.KodAktualnihoUzivatele))
                        {
                            if (ndsstop)
                            {
                                menuButtonPravaStop.Visible = true;
                            }
                            menuButtonStop.Visible = true;
                            menuButtonSPPTeldarelStop.Visible = true;
                        }
                    }

                    // This check comes after the enabling above and overrides it: an invalid
                    // licence or version disables the same menus and buttons again and leaves
                    // modules unbuilt, even though the user stays logged in.
                    AspeSdilene.Struct.INFO_LICSOUBORU stavlic = SdileneObjekty.AspeServer.StavLicencnichSouboru();
                    if (!stavlic.LicencePlatna || !stavlic.VerzePlatna)
                    {
                        ciselnikyToolStripMenuItem.Enabled = false;
                        btDZ.Enabled = false;
                        admToolStripMenuItem.Enabled = false;
                        nastaveniToolStripMenuItem.Enabled = false;
                        panel2.Visible = false;
                        but_DMS.Enabled = false;
                        butWF.Enabled = false;

                    }
                    else
                    {
                        if (cmdLine["ModulLight"] != null)
                        {
                            // With a "ModulLight" argument only the named module set is created.
                            // The value must match a VycetModulu member name exactly, because
                            // Enum.Parse is case-sensitive and throws on unknown names.
                            VytvorModuly((VycetModulu)System.Enum.Parse(typeof(VycetModulu), cmdLine["ModulLight"]));
                        }
                        else
                        {
                            VytvorModuly();
                        }
                        NastavMenu();
                        // Modules are created first, then the menu is built from them, and finally
                        // the start module is launched with no specific module type.
                        StartModulu(TYP_MODULU.NEZADAN, null);
                    }




                }
                else
                {
                    try
                    {
                        this.btnOdhlasit.Text = StringResourceSA.LoadString("strPrihlasit");
                        odhlasit = false;
                        ciselnikyToolStripMenuItem.Enabled = false;
                        btDZ.Enabled = false;
                        but_DMS.Enabled = false;
                        butWF.Enabled = false;
                        panel2.Visible = false;
                        admToolStripMenuItem.Enabled = false;
                        nastaveniToolStripMenuItem.Enabled = false;
                        sbpUzivatel.Text = Resource.VratString("resource_MF", STRINGS.strNeprihlasen);
                        sbpVerze.Text = Resource.VratString("resource_MF", STRINGS.strNeprihlasen);


                        // The logout sequence stops the running module, logs out on the server if
                        // a proxy exists, clears the shared manager and unregisters the client
                        // object's lease sponsor. An exception part way through skips the
                        // remaining steps.
                        StopModulu(_bezici_modul);

                        if (SdileneObjekty.AspeServer != null) { SdileneObjekty.AspeServer.OdhlasAktualnihoUzivatele(); }

                        SdileneObjekty.ModulASPESpravce = null;
                        if (client_objekt != null)
                        {
                            AspeClientSponsor.Unregister(client_objekt);
                            client_objekt = null;
                        }
                    }
                    catch (Exception ex)
                    {
                    }
                    finally
                    {
                        // Runs in finally, so modules are removed and toolbar buttons disabled
                        // even when the logout steps above failed.
                        ZrusModuly();
                        EnableAllToolBarButtons(false);
                    }
                }
                // The window title is refreshed after both login and logout.
                NastavTitulekOkna();
            }
        }

        private void GetSitoveNastaveniKlienta(out int port, out string url)
        {
            if (this.iport == 0)
            {
                // The port is read from configuration only while it is still 0. Once AppForm_Load
                // has stored the port actually bound by the TCP channel, that value is reused.
                _iport = Convert.ToInt32(SdileneObjekty.GetAppConfigSettings("port_client"));
            }
            port = this.iport;
            // The URL points to the well-known object AspeClientObj on this computer's name, the
            // same URI used when RemoteClient is registered in AppForm_Load.
            url = string.Format("tcp://{0}:{1}/AspeClientObj", System.Windows.Forms.SystemInformation.ComputerName, port);
        }

        private void AppForm_Load(object sender, System.EventArgs e)
        {
            // The remoting and connection setup runs only outside the Visual Studio designer,
            // where no IDesignerHost service is present.
            if (this.GetService(typeof(System.ComponentModel.Design.IDesignerHost)) == null)
            {
                Color _clrOrange = Color.Orange;
                Color _clrBlack = Color.Black;


                helpProvider.SetShowHelp(this, true);

                this.Cursor = Cursors.WaitCursor;
                try
                {
                    // Channels from the application's config file are registered first;
                    // isSecuredChannel0 and isTCPChannel0 then inspect the first of them to decide
                    // how to set up the callback channel.
                    RemotingConfiguration.Configure("AspeClient.exe.config", false);

                    int port;
                    string myUrl;
                    GetSitoveNastaveniKlienta(out port, out myUrl);

                    ///NAstaveni pro serializaci objektu
                    System.Runtime.Remoting.Channels.BinaryServerFormatterSinkProvider providerServer = new System.Runtime.Remoting.Channels.BinaryServerFormatterSinkProvider();
                    // Full filter level lets the formatter deserialize object references and
                    // delegates passed in by the server, which the Low level rejects.
                    providerServer.TypeFilterLevel = System.Runtime.Serialization.Formatters.TypeFilterLevel.Full;

                    // Single mode uses a local IPC channel unless the first configured channel is
                    // TCP. Network mode always uses TCP.
                    if (_runsingle && !isTCPChannel0())
                    {
                        ChannelServices.RegisterChannel(Zabezpec(new System.Runtime.Remoting.Channels.Ipc.IpcServerChannel("ipc2", "RemoteClientIpcChannelA", providerServer)), false);
                    }
                    else
                    {
                        // specialni melkobrbrba dela kvuli portu 0
                        System.Runtime.Remoting.Channels.Tcp.TcpServerChannel tcpChannel = Zabezpec(new System.Runtime.Remoting.Channels.Tcp.TcpServerChannel("", iport, providerServer));
                        // The port is read back from the channel URI, so when iport is 0 and the
                        // system picks a free port, that real port and host are stored for later
                        // use.
                        Uri uri = new Uri(tcpChannel.GetChannelUri());
                        this._iport = uri.Port;
                        this._DnsSafeHost = uri.DnsSafeHost;
                        ChannelServices.RegisterChannel(tcpChannel, false);
                    }

                    // RemoteClient is published as a singleton, so every server callback to
                    // AspeClientObj reaches the same instance.
                    RemotingConfiguration.RegisterWellKnownServiceType(Type.GetType("RemoteClient.RemoteClient,RemoteClient"), "AspeClientObj", WellKnownObjectMode.Singleton);
                    PripojitServer(true);

                }
                catch (System.Net.Sockets.SocketException ex)
                {
                    // A socket failure while connecting disconnects and closes the form; the
                    // cursor is reset in finally either way.
                    System.Windows.Forms.MessageBox.Show(StringResourceSA.LoadString("strChybaPripojeniNaServer") + ex.Message, "Aspe");
                    OdpojitServer();
                    this.Close();
                }
                finally
                {
                    this.Cursor = Cursors.Default;
                }
            }
            // When no colour configuration is stored, defaults are written to the stored
            // configuration and applied; otherwise the stored colours are applied to the shared
            // AspeColors.
            object colorsConfig = Konfigurace.VratKonfiguraci("colorsConfig");
            if (colorsConfig == null)
            {
                frmParametry.ColorsConfig cc;
                cc.Varianta = Color.FromArgb(255, 240, 240, 240);
                cc.Object = Color.FromArgb(255, 238, 243, 210);
                cc.StavebniDil = Color.FromArgb(255, 252, 248, 226);
                cc.PolozkaRozpoctu = Color.FromArgb(255, 255, 255, 255);
                cc.Ostatni = Color.FromArgb(255, 255, 255, 255);
                Konfigurace.ZapisKonfiguraci("colorsConfig", cc, true); //Zapis do registru
                SdileneObjekty.AspeColors.Varinata.BackColor = cc.Varianta;
                SdileneObjekty.AspeColors.Objekt.BackColor = cc.Object;
                SdileneObjekty.AspeColors.StavebniDil.BackColor = cc.StavebniDil;
                SdileneObjekty.AspeColors.PolozkaRozpoctu.BackColor = cc.PolozkaRozpoctu;
                SdileneObjekty.AspeColors.Ostani.BackColor = cc.PolozkaRozpoctu;
            }
            else
            {
                frmParametry.ColorsConfig cc = (frmParametry.ColorsConfig)colorsConfig;

                SdileneObjekty.AspeColors.Varinata.BackColor = cc.Varianta;
                SdileneObjekty.AspeColors.Objekt.BackColor = cc.Object;
                SdileneObjekty.AspeColors.StavebniDil.BackColor = cc.StavebniDil;
                SdileneObjekty.AspeColors.PolozkaRozpoctu.BackColor = cc.PolozkaRozpoctu;
                SdileneObjekty.AspeColors.Ostani.BackColor = cc.Ostatni;
            }

            // Expander states start as an empty dictionary when none were stored, so later lookups
            // never see a null dictionary.
            object expanderConfig = Konfigurace.VratKonfiguraci("ExpanderConfig");
            if (expanderConfig != null)
            {
                SdileneObjekty.ExpanderConfig = (Dictionary<string, bool>)expanderConfig;
            }
            else
            {
                SdileneObjekty.ExpanderConfig = new Dictionary<string, bool>();
            }

            // Sends these panels to the back of the z-order so docked controls added later lay out
            // in front of them.
            panel6.SendToBack();
            mcMain.SendToBack();

        }


        public void PrijemServeroveZpravy(Object sender, RemoteEventArgs arg)
        {
            switch (arg.TypZpravy)
            {
                case TYP_ZPRAVY._AKTUALIZACE_K:
                    // The connection flag is set only when the update carries this process's ID
                    // (iPID); an update for another process clears it.
                    client_objekt.FlagPripojeni = (arg.IDProcesu == iPID);
                    break;
                case TYP_ZPRAVY.SPRAVA_ZPRAVY:
                    // Server messages are shown modally with this form as owner, on whatever
                    // thread calls this handler.
                    System.Windows.Forms.MessageBox.Show(this, arg.Zprava, StringResourceSA.LoadString("strAspeUserMessage"));
                    break;
                case TYP_ZPRAVY.UKONCOVACI_S:
                    //vlastni ukonceni
                    System.Windows.Forms.Application.Exit();
                    break;
                default:
                    break;
            }
        }

        private void UkonciAplikaci()
        {
            // The server connection is closed before the shared manager and server proxy are
            // cleared, because the disconnect step may still use them.
            OdpojitServer();
            SdileneObjekty.ModulASPESpravce = null;
            SdileneObjekty.AspeServer = ((IAspeServer)null);
        }

        #endregion //Client - Server

        private void AppForm_Closed(object sender, System.EventArgs e)
        {
            UkonciAplikaci();
        }
        private void ZapisPrihlasovaciUdaje(LoginInfo log_info)
        {
            // The name and password are encoded only for storage. If the user did not ask to
            // remember them, the encoding of an empty string is saved instead of the real values.
            Kodovani k = new Kodovani();
            string jmeno = log_info.Jmeno;
            string heslo = log_info.Heslo;
            log_info.Jmeno = k.KodujJakoRetezec(log_info.PamatovatHeslo ? jmeno : "");
            log_info.Heslo = k.KodujJakoRetezec(log_info.PamatovatHeslo ? heslo : "");
            Konfigurace.ZapisKonfiguraci(PRIHLASOVACIUDAJESETINGS, log_info, false);
            // Restores the plain values on the same object after writing, so the caller keeps a
            // usable login and the stored copy stays encoded.
            log_info.Jmeno = jmeno;
            log_info.Heslo = heslo;
            ZmenaHeslaChecked = log_info.ZmenitHeslo;
        }
        private LoginInfo NactiPrihlasovaciUdaje()
        {
            LoginInfo log_info;
            Kodovani k = new Kodovani();
            log_info = (LoginInfo)Konfigurace.VratKonfiguraci(PRIHLASOVACIUDAJESETINGS);
            if (log_info != null)
            {
                // Decodes the name and password stored by ZapisPrihlasovaciUdaje. With nothing
                // stored, a new LoginInfo with its default values is returned.
                log_info.Jmeno = k.DekodujJakoRetezec(log_info.Jmeno);
                log_info.Heslo = k.DekodujJakoRetezec(log_info.Heslo);
            }
            else
            {
                log_info = new LoginInfo();
            }
            return log_info;
        }

        private bool isSecuredChannel0()
        {
            // Looks only at the first registered channel, so at least one channel must already be
            // registered, for example from the config file.
            ISecurableChannel kanal = System.Runtime.Remoting.Channels.ChannelServices.RegisteredChannels[0] as ISecurableChannel;
            return kanal != null && kanal.IsSecured;
        }

        /// <summary>
        /// Kanál pro zprávy serveru je zabezpečený, když je zabezpečený kanál z konfigurace; kanál,
        /// který zabezpečení neumí (remoting v Mono), zůstane nezabezpečený.
        /// </summary>
        private T Zabezpec<T>(T kanal) where T : IChannel
        {
            // Copies the security setting of the first registered channel onto the new channel and
            // returns that same instance, so the call can wrap a constructor inline.
            ISecurableChannel zabezpecitelny = kanal as ISecurableChannel;
            if (zabezpecitelny != null)
                zabezpecitelny.IsSecured = isSecuredChannel0();
            return kanal;
        }

        private bool isTCPChannel0()
        {
            // True when the first registered channel is a TcpChannel. In single mode this makes
            // the client's callback channel TCP instead of IPC.
            return System.Runtime.Remoting.Channels.ChannelServices.RegisteredChannels[0] is System.Runtime.Remoting.Channels.Tcp.TcpChannel;
        }
    }
}
