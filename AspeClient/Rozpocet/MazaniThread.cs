/*
 * Wraps one operation in a Starter method that pauses half a second, raises OnOperace with the
 * stored context and element, sets napDone, pauses again and then raises OnOperaceHotova with the
 * stored tree node.
 */
using System.Windows.Forms;
using System.Threading;
using System.Data.SqlClient;
using System.Resources;

using AspeSdilene;
using AspeSdilene.Enums;
using UtilityLibrary;
using AspeServer.Interface;

namespace AspeClient.Rozpocet
{
    class MazaniThread
    {
        object _contextdata;
        IPrvek _prvek;
        System.Windows.Forms.TreeNode _tn;
        private AutoResetEvent napDone = new AutoResetEvent( false );
        public event OperaceCallBack OnOperace;
        public event OperaceHotovaCallBack OnOperaceHotova;

        public MazaniThread( object data, bool vcetne, IPrvek prvek, TreeNode node_ke_smazani)
        {
            _contextdata = data;
            _prvek = prvek;
            _tn = node_ke_smazani;
        }

        public delegate void OperaceCallBack( object context, object status, IPrvek prvek );
        public delegate void OperaceHotovaCallBack(object status, TreeNode node_ke_smazani);

        /// <summary>
        /// Only raises OnOperace, passing null as the status; without subscribers it does nothing.
        /// </summary>
        public void DoWork()
        {
            if( OnOperace != null )
                OnOperace(_contextdata, null, _prvek);
        }

        /// <summary>
        /// The two 500 ms sleeps fix the order: the operation callback returns before napDone is
        /// set, and the completion callback, also with a null status, comes last.
        /// </summary>
        public void Starter( )
        {
            System.Threading.Thread.Sleep( 500 );
            DoWork();
            napDone.Set();
            System.Threading.Thread.Sleep(500);
            if (OnOperaceHotova != null)
                OnOperaceHotova(null, _tn);
        }
    }
}
