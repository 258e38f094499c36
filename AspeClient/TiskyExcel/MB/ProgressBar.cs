/*
 * Runs a caller-supplied operation on its own thread while a modal progress window in infinite
 * mode is shown. Run attaches the two callbacks to an ObecnyThread and starts it, then a pool
 * thread polls the window every 250 ms, pushes the current message, and stops once the window
 * reports aborting or ukoncitProgress has set the end flag. nastavText changes the message that
 * the next poll picks up.
 */
using System;
using System.Threading;
using AspeClient.SdileneCtrls.Progress;
using AspeClient.SdileneCtrls.PS;
using System.Runtime.Remoting.Messaging;

namespace AspeClient.TiskyExcel.MB
{
    internal class ProgressBar
    {
        private string hlaska_progressu;
        /// <summary>
        /// Set by ukoncitProgress and never cleared, so any later Run on the same instance stops
        /// polling at its first check.
        /// </summary>
        private bool th_end;
        
        public ProgressBar(string text)
        {
            hlaska_progressu = text;
        }

        public void Run(ObecnyThread.OperaceProvedCallBack operaceZpracovani,
                            ObecnyThread.OperaceHotovaCallBack operaceHotova)
        {
            ObecnyThread vlakno = new ObecnyThread(CallContext.GetData("ASPE"));
            vlakno.OnOperaceProved += operaceZpracovani;
            vlakno.OnOperaceHotova += operaceHotova;
            Thread th_odesilac = new Thread(new ThreadStart(vlakno.Starter));
            th_odesilac.Start();

            ProgressWindow okno = new ProgressWindow();
            okno.InfiniteMode = true;
            ThreadPool.QueueUserWorkItem(new WaitCallback(vlakno_test_progress), okno);
            // Blocks the caller until the window is closed, while the worker thread and the
            // polling thread keep running.
            okno.ShowDialog();
        }

        public void ukoncitProgress()
        {
            this.th_end = true;
        }

        public void nastavText(string text)
        {
            hlaska_progressu = text;
        }

        private void vlakno_test_progress(Object status)
        {
            IProgressCallback callback = status as IProgressCallback;

            try
            {
                callback.Begin();

                while (true)
                {
                    callback.SetText(this.hlaska_progressu);

                    if (callback.IsAborting)
                        return;

                    if (this.th_end)
                        return;

                    Thread.Sleep(250);
                }
            }
            catch
            {
                return;
            }
            finally
            {
                if (callback != null)
                    callback.End();
            }
        }
    }
}
