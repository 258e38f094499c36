/*
 * Answers two checks about the running Windows session and can relaunch the client elevated. The
 * relaunch passes on the same arguments, and the client exits only when the new process has
 * started.
 */
using System;
using System.Diagnostics;
using System.Security.Principal;
using System.Windows.Forms;

namespace AspeClient.Tools
{
    /// <summary>
    /// Zjištění verze Windows a práv správce; nové spuštění klienta se zvýšenými právy
    /// (pro přepsání aspeupdate.exe v adresáři programu).
    /// </summary>
    public static class VistaSecurity
    {
        public static bool IsVistaOrHigher()
        {
            // Major version 6 is Windows Vista; platforms that are not NT-based return false.
            return Environment.OSVersion.Platform == PlatformID.Win32NT && Environment.OSVersion.Version.Major >= 6;
        }

        public static bool IsAdmin()
        {
            WindowsPrincipal principal = new WindowsPrincipal(WindowsIdentity.GetCurrent());
            // Under UAC an unelevated administrator's token is filtered, so this returns false
            // until the process runs elevated.
            return principal.IsInRole(WindowsBuiltInRole.Administrator);
        }

        public static void RestartElevated()
        {
            ProcessStartInfo startInfo = new ProcessStartInfo();
            // Shell execution is required for the runas verb, which raises the elevation prompt.
            startInfo.UseShellExecute = true;
            startInfo.WorkingDirectory = Environment.CurrentDirectory;
            startInfo.FileName = Application.ExecutablePath;
            // Element 0 of GetCommandLineArgs is the executable, so only the rest is passed on;
            // for example, client.exe -nosplash gives "-nosplash".
            startInfo.Arguments = string.Join(" ", Environment.GetCommandLineArgs(), 1, Environment.GetCommandLineArgs().Length - 1);
            startInfo.Verb = "runas";
            try
            {
                Process.Start(startInfo);
            }
            catch (System.ComponentModel.Win32Exception)
            {
                // uživatel zvýšení práv odmítl
                return;
            }
            Application.Exit();
        }
    }
}
