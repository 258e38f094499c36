using System;
using System.Diagnostics;
using System.Threading;

namespace AspeServer
{
    /// <summary>
    /// Zpracování chyby na serveru: chyba se zapíše do AspeServer.log v adresáři logů
    /// a do ladicího výstupu; server běží dál bez dialogu.
    /// </summary>
    public class AspeZpracovaniChyby
    {
        private AspeZpracovaniChyby()
        { }

        public static void ZpracujChybu(object sender, ThreadExceptionEventArgs t)
        {
            Trace.WriteLine("AspeServer: " + t.Exception.Message);
            try
            {
                AspeSdilene.Tools.Publish(t.Exception, "AspeServer.log");
            }
            catch (Exception)
            {
            }
        }
    }
}
