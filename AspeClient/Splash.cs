/*
 * Shows a borderless, topmost splash picture matched to the UI language on a separate STA thread
 * with its own message loop. It can be closed from any thread because Close is invoked on the
 * splash thread.
 */
using System.Drawing;
using System.Threading;
using System.Windows.Forms;

namespace AspeClient
{
    /// <summary>
    /// Úvodní obrázek při prvním přihlášení: ShowSplash ho ukáže na vlastním vlákně,
    /// CloseSplash ho zavře (opakované zavření nevadí).
    /// </summary>
    public class Splash : Form
    {
        private static Splash _splash;
        private static Thread _vlakno;

        private Splash()
        {
            FormBorderStyle = FormBorderStyle.None;
            StartPosition = FormStartPosition.CenterScreen;
            ShowInTaskbar = false;
            TopMost = true;
            Image obrazek = VratObrazek();
            if (obrazek != null)
            {
                BackgroundImage = obrazek;
                ClientSize = obrazek.Size;
            }
        }

        private static Image VratObrazek()
        {
            switch (Thread.CurrentThread.CurrentUICulture.TwoLetterISOLanguageName)
            {
                case "sk": return Properties.Resources.AspeSplashSK;
                case "cs": return Properties.Resources.AspeSplashCZ;
                default: return Properties.Resources.AspeSplashENG;
            }
        }

        public static void ShowSplash()
        {
            // If a splash thread is already running, a second call does nothing.
            if (_vlakno != null)
                return;
            // The UI culture is captured here and set on the new thread, so VratObrazek picks the
            // same language image.
            System.Globalization.CultureInfo kultura = Thread.CurrentThread.CurrentUICulture;
            _vlakno = new Thread(() =>
            {
                Thread.CurrentThread.CurrentUICulture = kultura;
                _splash = new Splash();
                Application.Run(_splash);
            });
            // A background thread does not keep the process alive if the splash is never closed.
            _vlakno.IsBackground = true;
            _vlakno.SetApartmentState(ApartmentState.STA);
            _vlakno.Start();
        }

        public static void CloseSplash()
        {
            Splash s = _splash;
            if (s != null && s.IsHandleCreated)
            {
                try
                {
                    // The form belongs to the splash thread, so Close is marshalled there. An
                    // exception, for example when the window is already closing, is ignored.
                    s.Invoke(new MethodInvoker(s.Close));
                }
                catch (System.Exception)
                {
                }
            }
            // Clearing both fields lets ShowSplash start a new splash later.
            _splash = null;
            _vlakno = null;
        }
    }
}
