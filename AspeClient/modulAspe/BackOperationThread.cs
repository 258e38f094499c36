/* run as a separate thread to call a sub within this code */
using System;
using System.Threading;

using System.Windows.Forms;

namespace AspeClient.modulAspe
{	
	/// <summary>
	/// spouštěč na thread
	/// </summary>
	public class BackOperationThread
	{
        /// <summary>
        /// Passed unchanged as the first argument of OnOperace.
        /// </summary>
        private object _contextdata;

        // operace je vstupni callback na operaci, gridhotov je vystupni znak na ukonceni operace
		public delegate void OperaceCallBack(object context, object status);
		public delegate void OperaceHotovaCallBack(Object status);

		public event OperaceCallBack OnOperace = null;
		public event OperaceHotovaCallBack OnOperaceHotova = null;

		//Create an AutoResetEvent to signal the timeout threshold in the
		//timer callback has been reached.
		private AutoResetEvent napDone =
			new AutoResetEvent(false);

		public BackOperationThread(object data)
		{
			// ulozeny objekt do promenne, protoze opeface startovaci nemusi mit parametr
			_contextdata = data;
		}

		public void DoWork()
		{
			if (OnOperace != null) 
			{
                OnOperace(_contextdata, null);
            }
        }
		/// <summary>
		/// Runs the operation on the calling thread, then signals napDone and finally raises
		/// OnOperaceHotova with a null status. If the operation throws, neither the signal nor the
		/// callback happens.
		/// </summary>
		public void Starter()
		{
			DoWork();
			napDone.Set();

			if (OnOperaceHotova != null) 
			{
				OnOperaceHotova(null);
			}
		}		
	}
	
}
