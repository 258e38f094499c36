/*
 * Starter runs the operation handler on the context given to the constructor, then sets an
 * auto-reset event and raises the completion handler.
 */
using System.Threading;
using AspeClient.Rozpocet.Oceneni;

namespace AspeClient.Rozpocet.Oceneni
{
    class PreceneniThread
    {
        public delegate void OperaceCallBack(object context, object status);

        public delegate void OperaceHotovaCallBack(object status);

        private object _contextdata;

        private readonly AutoResetEvent napDone = new AutoResetEvent(false);

        public event OperaceCallBack OnOperace;

        public event OperaceHotovaCallBack OnOperaceHotova;


        public PreceneniThread(object data)
        {
            _contextdata = data;
        }

        public void DoWork()
        {
            // The handler is passed a null status and is skipped if no handler is attached.
            if (OnOperace != null) OnOperace(_contextdata, null);
        }

        public void Starter()
        {
            DoWork();
            napDone.Set();
            // This runs after DoWork returns and always passes a null status.
            if (OnOperaceHotova != null) OnOperaceHotova(null);
        }
    }

}
