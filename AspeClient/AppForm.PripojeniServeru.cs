/*
 * Connects this Windows Forms client to the remote server, then runs a login dialog loop that ends
 * on a successful login, a cancel, or a failed license check. Before login, PripojitServer gets
 * the company list, refreshes the updater executable, compares client and server versions, and
 * reads the license state. After a successful login it registers a callback object, sets the
 * thread principal from the server's roles, and initializes the main window. It then hands off to
 * the password-change check. The rest drives toolbar buttons: InitializeToolBars tags each
 * C1Command with a ToolBarButton value in UserData, and NajdiButton finds buttons by that tag so
 * the enable, visible and checked handlers can update them and switch their shortcuts. Shared
 * state lives in SdileneObjekty (server proxy, admin module, client GUID) and in the
 * ServerPripojen flag that OdpojitServer reads.
 */
using System;
using System.Collections;
using System.Windows.Forms;
using System.Reflection;
using System.IO;
using System.Xml.Serialization;
using System.Threading;
using System.Security.Principal;
using C1.Win.C1Command;
using UtilityLibrary;
using AspeServer;
using AspeServer.Interface;
using AspeClient.Tools;
using AspeSdilene;
using AspeSdilene.Enums;
using System.Runtime.Remoting.Lifetime;
using AspeSdilene.Struct;
using AspeClient.DatoveZakladny;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using System.Diagnostics;
using LoginInfo = AspeSdilene.Struct.LoginInfo;
using ToolBarButton = AspeClient.Tools.ToolBarButton;

namespace AspeClient
{
    /// <summary>
    /// Ojednoducha zobrazena form so zoznamom tabuliek
    /// </summary>
    public partial class AppForm : AspeBaseForm
    {
        #region Methods

        /// <summary>
        /// Pripojenie aplikácie k Aspe serveru
        /// </summary>
        /// <param name="prvni_volani">Priznak signalizujici zda se jedna o prvotni volani</param>
        public void PripojitServer(bool prvni_volani)
        {
            // These start null so the code after the try can test seznam, and so the final
            // password-change step receives a null loginfo when no login took place.
            SortedList seznam = null;
            LogInForm logInForm = null;
            LoginInfo loginfo = null;
            // The wait cursor covers the remote calls, and the finally block restores it whether
            // the calls succeed or throw. Only a SocketException is caught; any other exception
            // leaves the method with the cursor reset.
            this.Cursor = Cursors.WaitCursor;
            try
            {
                // najskor sa sa zaregistruje na serveri a po nazvi web serveru AspeServer
                SdileneObjekty.AspeServer = (AspeServer.Interface.IAspeServer)Activator.GetObject(typeof(AspeServer.Interface.IAspeServer), (string)SdileneObjekty.GetAppConfigSettings("url"));
                // seznam firem
                seznam = SdileneObjekty.AspeServer.SeznamFirem();
            }
            catch (System.Net.Sockets.SocketException)
            {
                // On a socket error the disconnect routine runs first and then the original
                // exception is rethrown to the caller. That routine saves settings only if an
                // earlier connection set ServerPripojen.
                OdpojitServer();
                throw;
            }
            finally
            {
                this.Cursor = Cursors.Default;
            }

            // A null list skips everything up to the password step. A non-empty list enters the
            // version, license and login checks, and an empty one reaches the error message
            // further down.
            if (seznam != null)
            {
                if (seznam.Count > 0)
                {
                    // Stored login details are adjusted to the run mode. Single mode forces
                    // AuthenticationType.None, and in any other mode None becomes SQL while every
                    // other type is kept.
                    Tools.LoginInfo info = NactiPrihlasovaciUdaje();
                    if (_runsingle == true)
                    {
                        info.AuthType = AuthenticationType.None;
                    }
                    else
                    {
                        if (info.AuthType == AuthenticationType.None)
                        {
                            info.AuthType = AuthenticationType.SQL;
                        }
                    }

                    // Kontrola verzí...
                    Version serverVersion = SdileneObjekty.AspeServer.VerzeServeru;
                    // The client version comes from the executing assembly and is compared with
                    // the server's version using Version ordering (major, minor, build, revision).
                    Version clientVersion = Assembly.GetExecutingAssembly().GetName().Version;

                    // The updater beside the executable is replaced only if it exists and its
                    // ProductVersion does not start with "9.". For example, "8.4.1" triggers a
                    // download, while "9.0.2" leaves the file alone.
                    if (File.Exists(Path.GetDirectoryName(Application.ExecutablePath) + "\\aspeupdate.exe")
                        && !FileVersionInfo.GetVersionInfo(Path.GetDirectoryName(Application.ExecutablePath) + "\\aspeupdate.exe").ProductVersion.StartsWith("9."))
                    {
                        // The file is written on systems before Vista, or on Vista and later only
                        // when running as administrator. Otherwise the process asks to restart
                        // elevated.
                        if ((VistaSecurity.IsVistaOrHigher() == true && VistaSecurity.IsAdmin() == true) || (VistaSecurity.IsVistaOrHigher() == false))
                        {
                            // The server returns the updater as a MemoryStream; a null result
                            // means nothing is written.
                            MemoryStream ms = SdileneObjekty.AspeServer.StahniAspeUpdateExe("aspeupdate.exe");

                            if (ms != null)
                            {
                                // FileMode.Create truncates any existing file. The stream is
                                // rewound before reading because its position after the remote
                                // call is not assumed to be zero.
                                using (FileStream ne = new FileStream(Path.GetDirectoryName(Application.ExecutablePath) + "\\aspeupdate.exe", System.IO.FileMode.Create, System.IO.FileAccess.Write))
                                {
                                    byte[] bytes = new byte[ms.Length];
                                    ms.Seek(0, SeekOrigin.Begin);
                                    ms.Read(bytes, 0, bytes.Length);
                                    ne.Write(bytes, 0, bytes.Length);
                                    ne.Close();
                                }
                            }
                        }
                        else
                        {
                            // After the elevation request, execution continues in this process
                            // with the version checks below.
                            VistaSecurity.RestartElevated();
                        }
                    }

                    //kontrola verzi
                    if (clientVersion < serverVersion && !DevelopMinUI())
                    {
                        if (MessageBox.Show(string.Format(StringResourceSA.LoadString("strJinaVerzeServeru"), serverVersion, clientVersion), "Aspe", MessageBoxButtons.YesNo) == DialogResult.Yes)
                        {
                            System.Diagnostics.Process.Start(new ProcessStartInfo
                            {
                                FileName = ThisModule.GetModulePath() + "\\AspeUpdate.exe",
                                Arguments = "",
                                WindowStyle = ProcessWindowStyle.Normal
                            });
                            Application.Exit();
                            return;
                        }
                        else
                        {
                            if (SdileneObjekty.AspeServer.NutnyStejnyCS)
                            {
                                Application.Exit();
                                return;
                            }
                        }
                    }
                    else if (clientVersion > serverVersion)
                    {
                        // A client newer than the server always stops the application. Equal
                        // versions skip both branches.
                        MessageBox.Show(StringResourceSA.LoadString("strVerzeOld"), "Aspe");
                        Application.Exit();
                        return;
                    }

                    //kontrola stavu licencnich souboru
                    bool exitLic = true;
                    // exitLic does two jobs: it records an invalid license and it controls the
                    // login loop. With an invalid license it stays true, so the stop message
                    // appears and the loop body never runs.
                    INFO_LICSOUBORU info_Lic = SdileneObjekty.AspeServer.StavLicencnichSouboru();
                    exitLic = !info_Lic.LicencePlatna;

                    if (exitLic == false)
                    {
                        logInForm = new LogInForm(seznam, info);
                        // Both license warnings appear only on the first call, so later reconnects
                        // within the session stay silent.
                        if (info_Lic.VerzePlatna == false && (prvni_volani == true))
                        {
                            MessageBox.Show(StringResourceSA.LoadString("strStaraVerLicSouboru"), "Aspe", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        }
                        if (info_Lic.VarovatVyprseni == true && (prvni_volani == true))
                        {
                            // The day count is the gap between expiry and now, rounded by
                            // Convert.ToInt32 to the nearest integer with ties to even. For
                            // example, 10.5 days shows as 10 and 11.5 days as 12.
                            MessageBox.Show(string.Format(StringResourceSA.LoadString("strLicenseExpired"), info_Lic.VyprseniPlatnosti.ToShortDateString(), Convert.ToInt32((info_Lic.VyprseniPlatnosti - DateTime.Now).TotalDays)), "Aspe", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        }
                    }
                    else
                    {
                        MessageBox.Show(StringResourceSA.LoadString("strNoLicenseOnServer"), "Aspe", MessageBoxButtons.OK, MessageBoxIcon.Stop);
                    }
                    #region vstup uzivatele
                    // Any FileNotFoundException or other exception from the loop ends the
                    // application. The finally block always disposes the login form, closes the
                    // splash on a first call and resets the cursor.
                    try
                    {
                        // Each pass is one login attempt. A failed attempt uses continue to show
                        // the dialog again with the error text, and the loop ends only when
                        // exitLic is set by success or cancel. In MinUI mode the dialog is skipped
                        // and the stored details are used directly.
                        while (exitLic == false)
                        {
                            // Zobrazit dialog...
                            if (DevelopMinUI() || logInForm.ShowDialog() == DialogResult.OK)
                            {
                                string remote_channel;
                                if (_runsingle && !isTCPChannel0())
                                {
                                    remote_channel = "ipc://RemoteClientIpcChannelA/AspeClientObj";
                                }
                                else
                                {
                                    int aspeclient_port;
                                    GetSitoveNastaveniKlienta(out aspeclient_port, out remote_channel);
                                    if (!SdileneObjekty.AspeServer.VratPouzijMachineNameClienta())
                                    {
                                        string clientIP = SdileneObjekty.AspeServer.VratIPClienta();
                                        if (remote_channel.IndexOf(Environment.MachineName) > 0 && !string.IsNullOrEmpty(clientIP))
                                            remote_channel = remote_channel.Replace(Environment.MachineName, clientIP);
                                    }
                                }

                                #region remote client channel
                                // Activator.GetObject returns a remoting proxy for that URL, and
                                // the two assignments after it are calls through that proxy.
                                client_objekt = (RemoteClient.RemoteClient)Activator.GetObject(typeof(RemoteClient.RemoteClient),
                                                    remote_channel);

                                client_objekt.IDProcesu = iPID;
                                // The language code sent to the remote object comes from the
                                // culture setting; see KodJazykaPodleCulture.
                                client_objekt.JazykClienta = this.KodJazykaPodleCulture();
                                #endregion

                                // Each attempt gets a new GUID, which is kept both in the login
                                // details and in SdileneObjekty so the rest of the client uses the
                                // same identifier.
                                info.ClientGuid = Guid.NewGuid().ToString();
                                // tov celom AspeClient:
                                SdileneObjekty.ClientGuid = info.ClientGuid;

                                #region identity a login info objekt
                                // SQL passes name, password and GUID to the constructor. Windows
                                // uses the literal name "null" on a secured channel 0 and the
                                // current Windows account name otherwise. None uses the
                                // environment user name and sets AuthType explicitly.
                                switch (info.AuthType)
                                {
                                    case AuthenticationType.SQL:
                                        loginfo = new LoginInfo(info.Jmeno, info.Heslo, info.ClientGuid);
                                        break;
                                    case AuthenticationType.Windows:
                                        loginfo = isSecuredChannel0() ? new LoginInfo("null") : new LoginInfo(WindowsIdentity.GetCurrent().Name);
                                       
                                        loginfo.ClientGuid = info.ClientGuid;
                                        break;
                                    case AuthenticationType.None:
                                        loginfo = new LoginInfo(Environment.UserName);
                                        loginfo.AuthType = AuthenticationType.None;
                                        loginfo.ClientGuid = info.ClientGuid;
                                        break;
                                }
                                #endregion

                                // The server's callback event is routed to PrijemServeroveZpravy,
                                // and the proxy is registered with AspeClientSponsor. This happens
                                // for the proxy created on each attempt.
                                if (client_objekt != null)
                                {
                                    client_objekt.InvokeClientMethod += new RemoteClient.ClientEventHandler(this.PrijemServeroveZpravy);
                                    AspeClientSponsor.Register(client_objekt);
                                }
                                try
                                {
                                    // A successful call returns the admin module that the rest of
                                    // the loop uses. An AspeException is turned into error text on
                                    // the login form and the dialog is shown again; any other
                                    // exception goes to the outer catch.
                                    SdileneObjekty.ModulASPESpravce = SdileneObjekty.AspeServer.PrihlasUzivatele(info.IDVybraneFirmy, loginfo, client_objekt);
                                }
                                catch (AspeException aspeex)
                                {
                                    switch (aspeex.ID)
                                    {
                                        // For a wrong name or password, when the server's
                                        // ZabezpeceniRead returns true, the attempt is recorded
                                        // with success=false. After a successful login the same
                                        // call with true records success.
                                        case ErrorID.ChybnyLogIn:
                                            // should be failed login a fail record++
                                            if (SdileneObjekty.AspeServer.ZabezpeceniRead())
                                                SdileneObjekty.AspeServer.UlozPocetChybnychPrihlaseni(false, info.Jmeno, 0);  
                                            logInForm.Error = Resource.VratString("resource_MF", "ChybneJmenoHeslo");
                                            break;
                                        case ErrorID.UzivatelJizPrihlasen:
                                            logInForm.Error = Resource.VratString("resource_MF", "ChybaPrihlasen");
                                            break;
                                        case ErrorID.UzivatelBlokovan:
                                            logInForm.Error = Resource.VratString("resource_MF", "strUcetBlokovan");
                                            break;
                                        default:
                                            logInForm.Error = aspeex.Message;
                                            break;
                                    }
                                    continue;
                                }

                                //rozdilne verze databazi??
                                string tmptext1;
                                string tmptext2;
                                string tmptext3;
                                string tmptext4;
                                // The check returns four texts, and an empty text means no problem
                                // in that area. The first (SQL version) adds a line and a migrate
                                // hint, and the second (compatibility level) is reported only when
                                // the first is empty. The third and fourth (database versus
                                // application version) add a pair of lines. For example, with
                                // texts one and three set, the hint becomes migrate + "and" +
                                // convert-to-current.
                                if (!SdileneObjekty.ModulASPESpravce.CheckDbAndSqlVersion(out tmptext1, out tmptext2, out tmptext3, out tmptext4))
                                {
                                    //vydat informaci o nastalych problemech v DB a zeptat se co s tim
                                    string txt;
                                    txt = StringResourceSA.LoadString("strFirmDbObsoleteVersion");
                                    string txt2 = string.Empty;
                                    if (!tmptext1.Equals(string.Empty))
                                    {
                                        txt = txt + Environment.NewLine + string.Format(StringResourceSA.LoadString("strSQLVersion"),tmptext1);
                                        txt2 = StringResourceSA.LoadString("strMoveToSQL2005");
                                    }
                                    else if (!tmptext2.Equals(string.Empty))
                                    {
                                        txt = txt + Environment.NewLine + string.Format(StringResourceSA.LoadString("strCmptLevel"), tmptext2);
                                    }

                                    if (!tmptext3.Equals(string.Empty) || !tmptext4.Equals(string.Empty))
                                    {
                                        txt = txt + Environment.NewLine + string.Format(StringResourceSA.LoadString("strDBVersion") + Environment.NewLine +
                                            StringResourceSA.LoadString("strAspeVersion"), tmptext3, tmptext4);
                                    }
                                    if (!tmptext3.Equals(string.Empty) || !tmptext4.Equals(string.Empty) || !tmptext2.Equals(string.Empty))
                                    {
                                        if (!txt2.Equals(string.Empty))
                                        {
                                            txt2 = txt2 + StringResourceSA.LoadString("strAnd");
                                        }
                                        txt2 = txt2 + StringResourceSA.LoadString("strCnvToActVersion");
                                    }
                                    txt = txt + Environment.NewLine + StringResourceSA.LoadString("strUnexBehavior") + Environment.NewLine + string.Format(
                                                StringResourceSA.LoadString("strDBMustBe"), txt2) + Environment.NewLine + Environment.NewLine
                                                + StringResourceSA.LoadString("strSelectAnotherFirm");



                                    // Yes means choosing another company: the server logs the user
                                    // out, the error text is cleared and the loop shows the dialog
                                    // again. No continues the login with the outdated database.
                                    DialogResult dr = MessageBox.Show(txt, StringResourceSA.LoadString("strObsoleteVersion"), MessageBoxButtons.YesNo, MessageBoxIcon.Warning);

                                    if (dr == DialogResult.Yes)
                                    {
                                        SdileneObjekty.AspeServer.OdhlasAktualnihoUzivatele();
                                        logInForm.Error = string.Empty;
                                        continue;
                                    }
                                }

                                //kontrola spusteni COMP pri neuzavrenych pripadech STOP ve FS
                                if (SdileneObjekty.ModulASPESpravce.TELDAREL)
                                {
                                    // When the module's TELDAREL flag is set, the server is asked
                                    // whether a STOP case is active, and the answer only triggers
                                    // an information box.
                                    if (SdileneObjekty.AspeServer.ZjistiZdaJeTeldarelSTOP() == true)
                                    { 
                                        MessageBox.Show(StringResourceSA.LoadString("strAktivniSTOP"), "Aspe", MessageBoxButtons.OK, MessageBoxIcon.Information);
                                    }
                                }
                                
                                // check HW klic verze a kontrola, zda neobsahuje chybu verze
                                SdileneObjekty.AspeServer.VratVerziHWKlice();
                                // In "network" mode this loops while the module license count
                                // returned for 26 is zero or less, showing the hardware-key form
                                // each time. Cancel exits the application, and OK checks the count
                                // again.
                                while (rezim == "network" && (HWKlice.NactiPocetLicenciModulu(26, "")) <= 0)
                                {
                                    SdileneCtrls.HWKey.HWKeyForm fHWKey = new SdileneCtrls.HWKey.HWKeyForm();
                                    if (fHWKey.ShowDialog() != DialogResult.OK)
                                    {
                                        Application.Exit();
                                        return;
                                    }
                                }
                                // The splash appears only on the first call, and only when neither
                                // nosplash nor Faktura is on the command line.
                                if (!NoSplash() && prvni_volani)
                                {   // pri prvnim nacteni
                                    Splash.ShowSplash();
                                }
                                this.Cursor = Cursors.WaitCursor;
                                // The company name is kept, and the login details are saved so the
                                // next dialog can be prefilled.
                                _jmeno_firmy = info.JmenoVybraneFirmy;
                                ZapisPrihlasovaciUdaje(info);

                                //inicializace system identity
                                GenericIdentity userIdentity = new GenericIdentity("Aspe user");
                                // The identity name is fixed and only the roles vary: they are the
                                // server's roles for the logged-in user. Setting
                                // Thread.CurrentPrincipal makes those roles visible to role checks
                                // on this thread.
                                string[] userRoles = ((ISecurity)SdileneObjekty.ModulASPESpravce).RoleAktualnihoUzivatele;
                                Thread.CurrentPrincipal =
                                  new GenericPrincipal(userIdentity, userRoles);


                                if (SdileneObjekty.ModulASPESpravce != null)
                                {
                                    SdileneObjekty.ModulASPESpravce.JeToSingl = _runsingle;
                                }
                                // Setting this flag means OdpojitServer will save application
                                // settings when it is next called.
                                ServerPripojen = true;

                                // povolenie menu spravce
                                string aspe_rezim = SdileneObjekty.GetAppConfigSettings("rezim");

                                // The administration menu is enabled only when the user holds role
                                // "SPR" for the configured "rezim" mode.
                                if ((SdileneObjekty.ModulASPESpravce as ISecurity).RoleAktualnihoUzivateleObsahuje("SPR", aspe_rezim))
                                {
                                    admToolStripMenuItem.Enabled = true;
                                }
                                else
                                {
                                    admToolStripMenuItem.Enabled = false;
                                }

                                // Settings are loaded only after login; the data-base modules are
                                // reset before the window is initialized.
                                SdileneObjekty.AspeAppSettings.Load();

                                SharedObjectsDZ.ResetModulyDatoveZakladny();
                                InicializujOknoAplikace();
                                // Setting exitLic ends the loop, and the call below records the
                                // successful login with success=true.
                                exitLic = true;  // korektni prihlaseni
                                                 // save "zero" count of failed logins once auth has been successful

                                SdileneObjekty.AspeServer.UlozPocetChybnychPrihlaseni(true, loginfo.Jmeno, 0);

                                // A developer start module is parsed from the command line with
                                // Enum.Parse, which matches names case-sensitively; an unknown
                                // name throws and the outer catch ends the application. The module
                                // opens only if its tab is allowed.
                                if (DevelopMinUI() && cmdLine["StartModul"] != null)
                                {
                                    TYP_MODULU novyModul = (TYP_MODULU)Enum.Parse(typeof(TYP_MODULU), cmdLine["StartModul"]);
                                    if (JePovolenaZalozkuModulu(novyModul))
                                    {
                                        this.SpustModul(novyModul);
                                    }

                                }
                            }
                            else
                            {
                                // A cancelled dialog disconnects and ends the loop. loginfo is set
                                // to null so the password-change step does nothing, and the
                                // application exits.
                                OdpojitServer();
                                exitLic = true;
                                loginfo = null;
                                Application.Exit();
                            }
                        }
                    }
                    catch (FileNotFoundException fnfEx)
                    {
                        Splash.CloseSplash();
                        // A missing report-viewer assembly is recognised by its name in the
                        // exception message and gets a dedicated text. Other missing files show
                        // the raw message. This path exits without calling OdpojitServer.
                        if (fnfEx.Message.Contains("CrystalDecisions.Windows.Forms"))
                        {
                            MessageBox.Show(StringResourceSA.LoadString("strCrystalReportNenalezen") + Environment.NewLine + Environment.NewLine + fnfEx.Message,
                            "Aspe");
                        }
                        else
                        {
                            MessageBox.Show(fnfEx.Message, "Aspe");
                        }
                        Application.Exit();
                    }
                    catch (Exception ex)
                    {
                        // The splash is closed before the exception dialog so it cannot cover it,
                        // and settings are saved through OdpojitServer if a login had succeeded.
                        Splash.CloseSplash();
                        OdpojitServer();
                        SdileneCtrls.GALVOTO.Vyjimky.ZobrazVyjimku(ex, StringResourceSA.LoadString("strChybaPriStartu"));
                        Application.Exit();
                    }
                    finally
                    {
                        // The form is disposed here on success, cancel and error alike.
                        if (logInForm != null)
                        {
                            logInForm.Dispose();
                            logInForm = null;
                        }
                        if (prvni_volani == true)
                        {
                            Splash.CloseSplash();
                        }
                        this.Cursor = Cursors.Default;
                    }
                    #endregion
                }
                // An empty company list only shows an error; there is no login attempt.
                if (seznam.Count == 0)
                {
                    MessageBox.Show(StringResourceSA.LoadString("strSeznamFiremPrazdny"), "Aspe", MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
            }
            // The password-change step that follows makes its own checks: it acts only with a
            // non-empty list and an SQL login left in loginfo.
            this.Cursor = Cursors.Default;

            // zobrazit na vyzadani okno pro zmenu hesla uzivatele 
            // po uspesnem prihlaseni a otevreni almenachu, pokud je vyzadano jeho zadnai a je potraba
            VyvolaniZmenyHesla(seznam, ref loginfo);
        }

        /// <summary>
        /// Maps the "culture" setting to a language number sent to the remote client object.
        /// ToUpper makes the match case-insensitive, so "de-de" gives 4, and any unlisted culture
        /// falls back to 1, the same as "cs-CZ".
        /// </summary>
        private int KodJazykaPodleCulture()
        {
            switch (SdileneObjekty.GetAppConfigSettings("culture").ToUpper())
            {
                case "CS-CZ":
                    return 1;
                case "SK-SK":
                    return 2;
                case "EN-GB":
                    return 3;
                case "DE-DE":
                    return 4;
                case "FR-FR":
                    return 5;
                case "RU-RU":
                    return 6;
                case "UK-UA":
                    return 7;
                default:
                    return 1;
            }
        }


        /// <summary>
        /// Returns true when either argument is present on the command line, whatever its value.
        /// </summary>
        private Boolean NoSplash()
        {
            if ((cmdLine["nosplash"] != null) || (cmdLine["Faktura"] != null))
            {
                return true;
            }
            return false;
        }
        /// <summary>
        /// Dovoli zobrazit jednodusene UI pro vývojářské účely
        /// </summary>
        private bool DevelopMinUI()
        {
            // Holding Shift at the moment of the call turns MinUI off. Otherwise it is on only
            // when the value is exactly "true" (case-sensitive), so "True" gives false.
            if (cmdLine["MinUI"] != null)
            {
                bool T = (Control.ModifierKeys & Keys.Shift) != 0;
                if (T)
                    return false;

                return cmdLine["MinUI"] == "true" ? true : false;
            }
            else
            {
                return false ;
            }
        }

        /// <summary>
        /// Change password
        /// </summary>
        /// <param name="seznam_firem">list of companies</param>
        /// <param name="loginfo">login info</param>
        private void VyvolaniZmenyHesla(SortedList seznam_firem, ref LoginInfo loginfo)
        {
            // Acts only after an SQL login with a non-empty company list. With ZmenaHeslaChecked
            // the dialog is always shown. Otherwise, when security is on, the "DaysCnt" setting
            // gives the password age limit. For example, with 30 days and a password set 45 days
            // ago, the stored date falls before the cutoff and the dialog is shown. An unparsable
            // value shows nothing.
            if ((seznam_firem != null) && (seznam_firem.Count > 0))
            {
                if ((loginfo != null) && (loginfo.AuthType == AuthenticationType.SQL))
                {
                    // Create a new ChangePassword form.
                    ChangePasswordForm changePassword =
                        new ChangePasswordForm(loginfo.Jmeno,
                                                loginfo.Heslo);

                    if (ZmenaHeslaChecked == true)
                    {
                        changePassword.ShowDialog();
                    }
                    else
                    {
                        if (SdileneObjekty.AspeServer.ZabezpeceniRead())
                        {
                            //nastaveni posledni historie hesla + zablokovani uzivatele
                            string dayscnt = SdileneObjekty.ModulASPESpravce.VratGlobalniNastaveni("DaysCnt");
                            int daycntval = -1;
                            if (int.TryParse(dayscnt, out daycntval))
                            {
                                DateTime lastDayValidity = DateTime.Now.AddDays(-daycntval);
                                if (SdileneObjekty.AspeServer.NactiDatumHeslaAktualnihoUzivatele(SdileneObjekty.ModulASPESpravce.KodAktualnihoUzivatele) < lastDayValidity)
                                {
                                    changePassword.ShowDialog();
                                }
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Odpojenie klienta od servera
        /// </summary>
        public void OdpojitServer()
        {
            // Settings are saved only while connected, and the flag is cleared so a second call
            // does not save again.
            if (ServerPripojen)
            {
                SdileneObjekty.AspeAppSettings.Save();
                ServerPripojen = false;
            }
        }

        #region Button Event Handling Methods


        /// <summary>
        /// Metóda spustená pri kliknutí na tlačidlo mcKonecClick
        /// Uvolni modul 
        /// Vypne aplikaciu
        /// </summary>
        /// <param name="sender">Objekt</param>
        /// <param name="e">Argumenty</param>
        private void mcKonec_Click(object sender, EventArgs e)
        {
            //obsluha uzavreni aplikace
            UkonciAplikaci();
            // The shutdown routine runs before the form closes.
            this.Close();
        }

        /// <summary>
        /// Zobrazí formulář datových základen
        /// </summary>
        /// <param name="sender">Objekt</param>
        /// <param name="e">Argumenty</param>
        private void mcDZ_Click(object sender, EventArgs e)
        {
            // The data-base form needs role "DZ" for the current mode. Only one instance exists at
            // a time: the first click creates it and gives it the first modulAspeControl from
            // _moduly, and later clicks bring the existing one forward.
            if ((SdileneObjekty.ModulASPESpravce as ISecurity).RoleAktualnihoUzivateleObsahuje("DZ", SdileneObjekty.GetAppConfigSettings("rezim")) == false)
            {
                MessageBox.Show(StringResourceSA.LoadString("strYouAreNotAllowedToEnterToDBmodule"), "Aspe", MessageBoxButtons.OK, MessageBoxIcon.Stop);
            }
            else
            {
                if (dzForm1 == null)
                {
                    dzForm1 = new FormDZ();

                    foreach (IAspeModul modul in _moduly)
                    {
                        if (modul is modulAspe.modulAspeControl)
                        {
                            dzForm1._ModulAspeControl = modul as modulAspe.modulAspeControl;
                            break;
                        }
                    }
                    // zobrazeni formulare
                    dzForm1.ShowInTaskbar = true;
                    // The Closed handler clears dzForm1, so the next click creates a new form
                    // instead of selecting a closed one.
                    dzForm1.Closed += new EventHandler(dzForm1_Closed);
                    dzForm1.Show();
                }
                else
                {
                    dzForm1.Select();
                }
            }
        }

        /// <summary>
        /// Udalosť volaná pri zatvorení okna
        /// Uvolní modul z pamäte
        /// </summary>
        /// <param name="sender">Objekt</param>
        /// <param name="e">Argumenty</param>
        private void dzForm1_Closed(object sender, EventArgs e)
        {
            // Clearing the field here is what lets mcDZ_Click create a fresh form. The module is
            // also released on the server side.
            dzForm1 = null;
            SdileneObjekty.ModulASPESpravce.UvolniModulDZ();
        }

        /// <summary>
        /// Udalosť spustená pri stlačení tlačidla mcSpravce
        /// </summary>
        /// <param name="sender">Objekt</param>
        /// <param name="e">Argumenty</param>
        private void mcSpravce_Click(object sender, EventArgs e)
        {
            // Requires role "SPR" for the current mode. The admin form is modal and disposed by
            // the using block.
            if ((SdileneObjekty.ModulASPESpravce as ISecurity).RoleAktualnihoUzivateleObsahuje("SPR", SdileneObjekty.GetAppConfigSettings("rezim")) == false)
            {
                MessageBox.Show(StringResourceSA.LoadString("strYouAreNotAllowedToEnterToModuleAdmin"), "Aspe", MessageBoxButtons.OK, MessageBoxIcon.Stop);
            }
            else
            {
                using (AspeClient.Spravce.frmSpravce ff = new AspeClient.Spravce.frmSpravce())
                {
                    ff.ShowDialog();
                }
            }
        }

        /// <summary>
        /// Obsluha tlačítka při vyvolání dialogu "O aplikaci"
        /// </summary>
        /// <param name="sender">Objekt</param>
        /// <param name="e">Argumenty</param>
        private void mcAbout_Click(object sender, EventArgs e)
        {
            // The About form is modal and disposed when it closes.
            using (AboutForm aboutform = new AboutForm())
            {
                aboutform.ShowDialog();
            }
        }
        #endregion

        #region Toolbar Button Event Handling Methods
        // Metody obsluhujuce klikanie na toolbar buttons.

        /// <summary>
        /// Inicializace tlačitek
        /// </summary>
        private void InitializeToolBars()
        {
            // The UserData tag is the key NajdiButton and setShortCut read. Three stop-related
            // commands share tbbNone, so a lookup for tbbNone finds only the first of them in
            // panel order.
            c1comPrvni.UserData = ToolBarButton.tbbFirst;
            c1comPredchozi.UserData = ToolBarButton.tbbPrevious;
            c1comNasledujici.UserData = ToolBarButton.tbbNext;
            c1comPosledni.UserData = ToolBarButton.tbbLast;
            c1comNovy.UserData = ToolBarButton.tbbFirstInsert;
            c1comUlozit.UserData = ToolBarButton.tbbUpdate;
            c1comSmazat.UserData = ToolBarButton.tbbDelete;
            c1comAktualizovat.UserData = ToolBarButton.tbbRefresh;
            c1comTisk.UserData = ToolBarButton.tbbPrint;
            c1comTiskOblibene.UserData = ToolBarButton.tbbTiskyOblibene;
            c1comAkce.UserData = ToolBarButton.tbbCommand;
            c1comKopie.UserData = ToolBarButton.tbbCopy;
            c1comStopTlacitko.UserData = ToolBarButton.tbbNone;
            c1comPravaStop.UserData = ToolBarButton.tbbNone;
            c1comNahratSPPTeldarelStop.UserData = ToolBarButton.tbbNone;
            c1comRozvazovani.UserData = ToolBarButton.tbbRozvazovani;

        }

        private AspeClient.SdileneCtrls.MenuControl.MenuButton NajdiButton(ToolBarButton button)
        {
            // Scans the panel linearly and skips entries that are not MenuButton or have no
            // command or tag. It returns the first button whose tag equals the value, or null. The
            // cast assumes every tag is a ToolBarButton.
            foreach (Object button2 in buttonPanelHlavni.Buttons)
            {
                if (button2 is AspeClient.SdileneCtrls.MenuControl.MenuButton
                   && ((button2 as AspeClient.SdileneCtrls.MenuControl.MenuButton).C1Command != null)
                   && ((button2 as AspeClient.SdileneCtrls.MenuControl.MenuButton).C1Command.UserData != null)
                   && (ToolBarButton)((button2 as AspeClient.SdileneCtrls.MenuControl.MenuButton).C1Command.UserData) == button)
                {
                    return button2 as AspeClient.SdileneCtrls.MenuControl.MenuButton;
                }
            }
            return null;
        }
        /// <summary>
        /// Enabled sa nastavuje cez metódu SetToolBarButtonEnabled, cez Delegáta AktualizujOznaceni
        /// </summary>
        private void EnableToolBarButton(ToolBarButton button, bool enable)
        {
            // A value with no matching button is ignored silently.
            AspeClient.SdileneCtrls.MenuControl.MenuButton mb = NajdiButton(button);
            if (mb != null)
            {
                mb.MyEnabled = enable;
                // The shortcut follows the enabled state, so a disabled Save button also loses
                // Ctrl+S.
                setShortCut(mb.C1Command, enable);
            }
        }

        private void VisibleToolBarButton(ToolBarButton button, bool visible)
        {
            AspeClient.SdileneCtrls.MenuControl.MenuButton mb = NajdiButton(button);
            if (mb != null)
            {
                mb.Visible = visible;
                // Visibility also drives the shortcut, so a hidden button has no active key.
                setShortCut(mb.C1Command, visible);
            }
        }

        private void CheckedToolBarButton(ToolBarButton button, bool cHecked)
        {
            AspeClient.SdileneCtrls.MenuControl.MenuButton mb = NajdiButton(button);
            if (mb != null)
            {
                mb.Checked = cHecked;
                // The checked state drives the shortcut as well, so unchecking removes the key.
                setShortCut(mb.C1Command, cHecked);
            }
        }

        /// <summary>
        /// Applies the value to every MenuButton that has a command. Unlike NajdiButton, this path
        /// does not skip commands without a tag, so each command here must carry a ToolBarButton
        /// tag for setShortCut's cast.
        /// </summary>
        private void EnableAllToolBarButtons(bool enable)
        {
            foreach (Object button in buttonPanelHlavni.Buttons)
            {
                if (button is AspeClient.SdileneCtrls.MenuControl.MenuButton
                   && ((button as AspeClient.SdileneCtrls.MenuControl.MenuButton).C1Command != null))
                {
                    (button as AspeClient.SdileneCtrls.MenuControl.MenuButton).MyEnabled = enable;
                    setShortCut((button as AspeClient.SdileneCtrls.MenuControl.MenuButton).C1Command,
                                                                enable);
                }
            }
        }

        /// <summary>
        /// priradi a vymaze zakladne shortcuty
        /// </summary>
        /// <param name="c">prikaz</param>
        /// <param name="enabled">enabled</param>
        private void setShortCut(C1.Win.C1Command.C1Command c, bool enabled)
        {
            // Only four tags have shortcuts: Refresh Ctrl+O, insert Ctrl+N, Delete Ctrl+D and
            // Update Ctrl+S. For any other tag the shortcut is left as it is.
            switch ((ToolBarButton)c.UserData)
            {
                case ToolBarButton.tbbRefresh:
                    c.Shortcut = enabled ? Shortcut.CtrlO : Shortcut.None;
                    break;
                case ToolBarButton.tbbFirstInsert:
                    c.Shortcut = enabled ? Shortcut.CtrlN : Shortcut.None;
                    break;
                case ToolBarButton.tbbDelete:
                    c.Shortcut = enabled ? Shortcut.CtrlD : Shortcut.None;
                    break;
                case ToolBarButton.tbbUpdate:
                    c.Shortcut = enabled ? Shortcut.CtrlS : Shortcut.None;
                    break;
            }
        }

        /// <summary>
        /// A button that cannot be found counts as disabled.
        /// </summary>
        private bool GetToolBarButtonEnabled(ToolBarButton button)
        {
            AspeClient.SdileneCtrls.MenuControl.MenuButton mb = NajdiButton(button);
            if (mb != null)
            {
                return mb.MyEnabled;
            }
            return false;
        }

        private void AppToolBar_OnAllToolBarButtonsEnableEvent(Object sender, ToolBarButtonEventArgs tbbc)
        {
            // Each handler forwards one event from the toolbar event source to the matching
            // helper.
            EnableAllToolBarButtons(tbbc.Enabled);
        }

        private void AppToolBar_OnToolBarButtonEnableEvent(Object sender, ToolBarButtonEventArgs tbbc)
        {
            EnableToolBarButton(tbbc.Button, tbbc.Enabled);
        }

        private void AppToolBar_OnToolBarButtonVisibleEvent(Object sender, ToolBarButtonEventArgs tbbc)
        {
            // The visible event carries its value in the Enabled field of the event arguments.
            VisibleToolBarButton(tbbc.Button, tbbc.Enabled);
        }
        private void AppToolBar_OnToolBarButtonCheckedEvent(Object sender, ToolBarButtonEventArgs tbbc)
        {
            // The checked event also carries its value in the Enabled field.
            CheckedToolBarButton(tbbc.Button, tbbc.Enabled);
        }
        #endregion
        #endregion
    }
}
