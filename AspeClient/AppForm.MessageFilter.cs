/*
 * Defines a message filter that sees key-down messages before the focused control; while the main
 * window holds focus, it runs the first enabled command whose shortcut matches the keys and
 * swallows the message.
 */
using System.Windows.Forms;
using AspeClient.Tools;
using C1.Win.C1Command;

namespace AspeClient
{
    public partial class AppForm
    {
        /// <summary>
        /// Zachytává klávesové zkratky příkazů hlavního okna (Ctrl+N, Ctrl+S, …) dřív, než stisk
        /// dostane prvek s fokusem, a spustí povolený příkaz se shodnou zkratkou.
        /// </summary>
        private class MessageFilter : IMessageFilter
        {
            private const int WM_KEYDOWN = 0x0100;
            private const int WM_SYSKEYDOWN = 0x0104;

            public bool PreFilterMessage(ref Message m)
            {
                if (m.Msg != WM_KEYDOWN && m.Msg != WM_SYSKEYDOWN)
                    return false;
                AppForm okno = SdileneObjekty.AppForm as AppForm;
                if (okno == null || !okno.ContainsFocus || okno.c1CommandHolder1 == null)
                    return false;
                // WParam holds the virtual key; adding the held modifiers gives e.g. Keys.Control
                // | Keys.N for Ctrl+N, the same value Shortcut.CtrlN casts to.
                Keys klavesa = (Keys)(int)(long)m.WParam | Control.ModifierKeys;
                foreach (C1Command prikaz in okno.c1CommandHolder1.Commands)
                {
                    if (prikaz.Shortcut != Shortcut.None && (Keys)prikaz.Shortcut == klavesa && prikaz.Enabled)
                    {
                        prikaz.PerformClick();
                        // Returning true keeps the key from also reaching the focused control.
                        return true;
                    }
                }
                return false;
            }
        }
    }
}
