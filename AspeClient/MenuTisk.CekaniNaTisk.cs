/*
 * Keeps a progress callback running from Begin to End, polling every half second until the
 * callback reports an abort or the static hotovo flag is set.
 */
using System;



using System.Windows.Forms;

using System.Threading;




namespace AspeClient
{
    public sealed partial class MenuTisk
    {
        private static void DoSomeWork(object status)
        {
            SdileneCtrls.Progress.IProgressCallback c = status as SdileneCtrls.Progress.IProgressCallback;
            try
            {
                c.Begin();
                // Polls instead of blocking, so an abort or hotovo is noticed within about 500 ms.
                while (true)
                {
                    if (c.IsAborting)
                        return;
                    if (hotovo)
                        return;
                    Thread.Sleep(500);
                }
            }
            catch (ThreadAbortException)
            { return; }
            catch (ThreadInterruptedException)
            { return; }
            finally
            {
                // End runs on every exit, including after a thread abort or interrupt.
                if (c != null)
                    c.End();
            }
        }
    }

}
