/*
 * Runs a caller-supplied operation on a stored context object and DataTable, then reports that it
 * has finished. Starter waits half a second, raises OnOperace through DoWork, sets napDone, waits
 * another half second and raises OnOperaceHotova with a null status. Both events are optional, and
 * handlers run on whatever thread calls Starter.
 */
using System.Data;
using System.Data.Common;
using System.Threading;
using System.Windows.Forms;
using AspeServer.Interface;
using System.Runtime.Remoting.Messaging;
using AspeClient.SdileneCtrls.Progress;
using AspeClient.SdileneCtrls.PS;

namespace AspeClient.Rozpocet.PS
{
    public class Limitky_zmena_thread
    {
        #region Declaration
        #region DELEGATES
        public delegate void OperaceCallBack(object context, DataTable dt);
        public delegate void OperaceHotovaCallBack(object status);
        #endregion
        #region PRIVATE
        private object _contextdata;
        private DataTable _dt;
        /// <summary>
        /// Starts unsignalled and becomes signalled once DoWork returns inside Starter.
        /// </summary>
        private AutoResetEvent napDone = new AutoResetEvent(false);
        #endregion
        #region PUBLIC
        public event OperaceCallBack OnOperace;
        public event OperaceHotovaCallBack OnOperaceHotova;
        #endregion
        #endregion
        #region Constructor
        /// <summary>
        /// Keeps both arguments as given, so every OnOperace handler receives exactly these.
        /// </summary>
        public Limitky_zmena_thread(object data, DataTable dt)
		{
            _contextdata = data;
            _dt = dt;
		}
        #endregion
        #region EventHandlingMethod
        #endregion
        #region InterfaceMethod
        #endregion
        #region PublicMethod
        public void DoWork()
        {
            // Event Fire!!! 
            if (OnOperace != null)
            {
                OnOperace(_contextdata, _dt);
            }
        }
        /// <summary>
        /// Has the ThreadStart signature, so it can be passed directly to a new Thread.
        /// </summary>
        public void Starter()
        {
            System.Threading.Thread.Sleep(500);
            this.DoWork();
            napDone.Set();
            System.Threading.Thread.Sleep(500);
            if (OnOperaceHotova != null)
            {
                OnOperaceHotova(null);
            }
        }
        #endregion
        #region PrivateMethod
        #endregion
    }
}
