// Stand-in for UtilityLibrary.Win32 (WindowsAPI, DLLVERSIONINFO) of UtilityLibrary: the version of
// the common controls library, asked by the client's start (IsCommonCtrl6). Where comctl32 is not
// there (Mono on Linux) the call returns E_NOTIMPL and the version stays 0.
namespace UtilityLibrary.Win32
{
    using System;
    using System.Runtime.InteropServices;

    [StructLayout(LayoutKind.Sequential)]
    public struct DLLVERSIONINFO
    {
        public int cbSize;
        public int dwMajorVersion;
        public int dwMinorVersion;
        public int dwBuildNumber;
        public int dwPlatformID;
    }

    public class WindowsAPI
    {
        private const int E_NOTIMPL = unchecked((int)0x80004001);

        [DllImport("comctl32.dll", EntryPoint = "DllGetVersion")]
        private static extern int DllGetVersion(ref DLLVERSIONINFO version);

        /// <summary>Version of comctl32 (HRESULT of DllGetVersion).</summary>
        public static int GetCommonControlDLLVersion(ref DLLVERSIONINFO dvi)
        {
            try
            {
                return DllGetVersion(ref dvi);
            }
            catch (DllNotFoundException)
            {
                return E_NOTIMPL;
            }
            catch (EntryPointNotFoundException)
            {
                return E_NOTIMPL;
            }
        }
    }
}

// Stand-in for UtilityLibrary.CommandBars.ReBar: on a change of the system colours the bands of
// the window's toolbars are repainted (the ToolStrip-based bars take the new colours when drawn).
namespace UtilityLibrary.CommandBars
{
    using System;
    using System.Windows.Forms;

    public class ReBar
    {
        public static void UpdateBandsColors(object sender, EventArgs e)
        {
            Control c = sender as Control;
            if (c != null)
                c.Invalidate(true);
        }
    }
}
