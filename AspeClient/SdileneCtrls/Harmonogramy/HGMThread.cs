using System;
using System.Runtime.ExceptionServices;
using System.Runtime.Remoting.Messaging;
using System.Threading;
using AspeClient.modulAspe;
using AspeClient.SdileneCtrls.Progress;
using AspeServer.Interface;

namespace AspeClient.SdileneCtrls.Harmonogramy
{
    /// <summary>
    /// Spustí operaci harmonogramu (načtení dat do paměti, posun prvku se strukturou) ve vlastním vlákně
    /// přes BackOperationThread a po dobu běhu ukazuje okno průběhu s textem. Operace na konci volá Hotovo,
    /// které okno zavře; Start se vrací až potom. Chyba operace se vyhodí znovu ve vlákně volajícího.
    /// </summary>
    public class HGMThread
    {
        /// <summary>Prvek, který operace posunu posouvá.</summary>
        public IPrvekHarmonogram iph;
        /// <summary>O kolik dnů se prvek posouvá.</summary>
        public int dnu;

        private readonly BackOperationThread.OperaceCallBack operace;
        private ProgressWindow okno;
        private Exception chyba;

        public HGMThread(BackOperationThread.OperaceCallBack operace)
        {
            this.operace = operace;
        }

        /// <summary>
        /// Pustí operaci a do jejího konce drží otevřené okno průběhu s textem.
        /// </summary>
        public void Start(string text)
        {
            okno = new ProgressWindow();
            okno.Text = "Aspe";
            okno.InfiniteMode = true;
            okno.SetText(text);

            // Kontext "ASPE" nepřejde do nového vlákna sám, operace ho dostane jako svá data.
            BackOperationThread bot = new BackOperationThread(CallContext.GetData("ASPE"));
            bot.OnOperace += new BackOperationThread.OperaceCallBack(Proved);
            Thread vlakno = new Thread(new ThreadStart(bot.Starter));
            vlakno.IsBackground = true;
            vlakno.Start();
            okno.ShowDialog();
            vlakno.Join();
            okno.Dispose();

            if (chyba != null)
                ExceptionDispatchInfo.Capture(chyba).Throw();
        }

        /// <summary>
        /// Ukončí okno průběhu; volá ho operace, až je hotová.
        /// </summary>
        public void Hotovo()
        {
            if (okno != null)
                okno.End();
        }

        private void Proved(object context, object status)
        {
            CallContext.SetData("ASPE", context);
            try
            {
                operace(context, status);
            }
            catch (Exception ex)
            {
                chyba = ex;
                Hotovo();
            }
        }
    }
}
