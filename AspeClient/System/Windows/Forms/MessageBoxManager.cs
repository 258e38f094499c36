/*
 * Installs a per-thread WH_CALLWNDPROCRET hook. When a dialog of class #32770 finishes
 * WM_INITDIALOG, the hook sets the texts of the standard button IDs from the public static
 * strings. Register must run on the thread that shows the dialogs, before they open, and
 * Unregister on that same thread removes the hook. The strings are read on each dialog, so changes
 * apply to the next one.
 */
using System.Runtime.InteropServices;
using System.Text;

namespace System.Windows.Forms
{
    /// <summary>
    /// Přeloží popisky tlačítek systémového MessageBoxu: Register() zavěsí pro vlákno hák, který
    /// při otevření dialogu (#32770) přepíše texty tlačítek podle nastavených vlastností,
    /// Unregister() hák zruší. Kde volání háků nejsou (Mono), Register() nic neudělá.
    /// </summary>
    public static class MessageBoxManager
    {
        private delegate IntPtr HookProc(int nCode, IntPtr wParam, IntPtr lParam);

        private const int WH_CALLWNDPROCRET = 12;
        private const int WM_INITDIALOG = 0x0110;
        private const int MBOK = 1, MBCancel = 2, MBAbort = 3, MBRetry = 4, MBIgnore = 5, MBYes = 6, MBNo = 7;

        /// <summary>
        /// Field order mirrors the native CWPRETSTRUCT so that PtrToStructure reads lParam
        /// correctly.
        /// </summary>
        [StructLayout(LayoutKind.Sequential)]
        private struct CWPRETSTRUCT
        {
            public IntPtr lResult;
            public IntPtr lParam;
            public IntPtr wParam;
            public uint message;
            public IntPtr hwnd;
        }

        [DllImport("user32.dll")]
        private static extern IntPtr SetWindowsHookEx(int idHook, HookProc lpfn, IntPtr hInstance, int threadId);
        [DllImport("user32.dll")]
        private static extern int UnhookWindowsHookEx(IntPtr idHook);
        [DllImport("user32.dll")]
        private static extern IntPtr CallNextHookEx(IntPtr idHook, int nCode, IntPtr wParam, IntPtr lParam);
        [DllImport("user32.dll", CharSet = CharSet.Auto)]
        private static extern int GetClassName(IntPtr hWnd, StringBuilder lpClassName, int nMaxCount);
        [DllImport("user32.dll", CharSet = CharSet.Auto)]
        private static extern bool SetDlgItemText(IntPtr hWnd, int nIDDlgItem, string lpString);
        [DllImport("kernel32.dll")]
        private static extern int GetCurrentThreadId();

        /// <summary>
        /// Kept in a static field so the delegate handed to native code stays reachable and is not
        /// collected while the hook is installed.
        /// </summary>
        private static HookProc hookProc = new HookProc(MessageBoxHookProc);
        /// <summary>
        /// Thread-static: each thread holds its own hook handle, so a hook registered on one thread
        /// is invisible to another.
        /// </summary>
        [ThreadStatic]
        private static IntPtr hHook;

        /// <summary>
        /// The &amp; marks the following letter as the button's keyboard access key.
        /// </summary>
        public static string OK = "&OK";
        public static string Cancel = "&Cancel";
        public static string Abort = "&Abort";
        public static string Retry = "&Retry";
        public static string Ignore = "&Ignore";
        public static string Yes = "&Yes";
        public static string No = "&No";

        public static void Register()
        {
            // A second Register on the same thread without Unregister throws instead of
            // overwriting the handle.
            if (hHook != IntPtr.Zero)
                throw new NotSupportedException("One hook per thread allowed.");
            try
            {
                // Hooks only the calling thread; if the call fails the handle is zero and
                // Unregister does nothing.
                hHook = SetWindowsHookEx(WH_CALLWNDPROCRET, hookProc, IntPtr.Zero, GetCurrentThreadId());
            }
            // Bez háků Windows (Mono): dialogy zůstanou s výchozími texty tlačítek.
            catch (EntryPointNotFoundException) { }
            catch (DllNotFoundException) { }
        }

        public static void Unregister()
        {
            if (hHook != IntPtr.Zero)
            {
                UnhookWindowsHookEx(hHook);
                hHook = IntPtr.Zero;
            }
        }

        private static IntPtr MessageBoxHookProc(int nCode, IntPtr wParam, IntPtr lParam)
        {
            // Negative codes must be passed on untouched, as the hook API requires.
            if (nCode < 0)
                return CallNextHookEx(hHook, nCode, wParam, lParam);

            // With WH_CALLWNDPROCRET, lParam points at the message that the window procedure has
            // just processed.
            CWPRETSTRUCT msg = (CWPRETSTRUCT)Marshal.PtrToStructure(lParam, typeof(CWPRETSTRUCT));
            if (msg.message == WM_INITDIALOG)
            {
                // A 10-character buffer holds the 6-character class name; longer names come back
                // cut short and do not match.
                StringBuilder trida = new StringBuilder(10);
                GetClassName(msg.hwnd, trida, trida.Capacity);
                if (trida.ToString() == "#32770")
                {
                    // SetDlgItemText finds no control for IDs the dialog lacks, so only the
                    // buttons present are relabeled.
                    SetDlgItemText(msg.hwnd, MBOK, OK);
                    SetDlgItemText(msg.hwnd, MBCancel, Cancel);
                    SetDlgItemText(msg.hwnd, MBAbort, Abort);
                    SetDlgItemText(msg.hwnd, MBRetry, Retry);
                    SetDlgItemText(msg.hwnd, MBIgnore, Ignore);
                    SetDlgItemText(msg.hwnd, MBYes, Yes);
                    SetDlgItemText(msg.hwnd, MBNo, No);
                }
            }
            return CallNextHookEx(hHook, nCode, wParam, lParam);
        }
    }
}
