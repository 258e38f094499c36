/*
 * Three worker classes wrap a copy, a delete and a general operation so each can run through a
 * parameterless Starter method, for example as a thread entry point. The caller builds the object
 * with the operation's inputs, subscribes the work event and the completion event, then runs
 * Starter. Starter waits half a second and raises the work event through DoWork. It catches an
 * AspeException instead of letting it escape, signals a private AutoResetEvent, waits another half
 * second, then raises the completion event with the caught exception or null. Both events are
 * raised on whatever thread runs Starter.
 */
using System.Collections;
using System.Windows.Forms;
using AspeSdilene.Enums;

namespace AspeClient.SdileneCtrls.PS
{
	#region KopirovaniThread
	/// <summary>
	/// Holds the inputs of a copy operation and passes them unchanged to the OnOperace handler; the
	/// handler's boolean result is reported to OnOperaceHotova2.
	/// </summary>
	public class KopirovaniThread
	{
		#region constructors

		/// <summary>
		/// Only stores the arguments; nothing runs until DoWork or Starter is called, so handlers
		/// can be subscribed after construction.
		/// </summary>
		public KopirovaniThread(object data, string znacka, AspeServer.Interface.KOPIE_CEHO[] co_kopirovat, int co, TYP_UZLU co_typ, int kam, TYP_UZLU kam_typ, ArrayList seznamKodu, bool ImportZatrideni, ArrayList velnevioExterniID)
		{
			_contextdata = data;
			_co = co;
			_kam = kam;
			_co_typ = co_typ;
			_kam_typ = kam_typ;
			_co_kopirovat = co_kopirovat;
			_znacka = znacka;
			_seznamKodu = seznamKodu;
            _ImportZatrideni = ImportZatrideni;
		    _velnevioExterniID = velnevioExterniID;
		}

		#endregion

		#region methods
		public void DoWork()
		{
			// With no OnOperace subscriber nothing happens and _povedlo_se keeps its value, false
			// on a fresh object; the status argument is passed as null.
			if(OnOperace != null)
				_povedlo_se = OnOperace(_contextdata, null, _znacka, _co_kopirovat, _co, _co_typ, _kam, _kam_typ, _seznamKodu, _ImportZatrideni, _velnevioExterniID);
		}

		public void Starter()
		{
			System.Threading.Thread.Sleep(500);
			AspeSdilene.AspeException ex = null;
			// Only AspeException is caught; any other exception leaves Starter before napDone is
			// set and before the completion event is raised.
			try
			{
				DoWork();
			}
			catch(AspeSdilene.AspeException exn)
			{
				ex = exn;
			}
			napDone.Set();
			System.Threading.Thread.Sleep(500);

			//jdeme ted znova updatovat celou polozku
			if(OnOperaceHotova2 != null)
				OnOperaceHotova2(ex, _povedlo_se);  
		}
		#endregion

		#region eventy pro call-backy
		/// <summary>
		/// The handler's return value becomes the success flag; with several subscribers the
		/// multicast delegate yields the last handler's result.
		/// </summary>
		public delegate bool OperaceCallBack(object context, object status, string znacka, AspeServer.Interface.KOPIE_CEHO[] co_kopirovat, int co, TYP_UZLU co_typ, int kam, TYP_UZLU kam_typ, ArrayList seznamKodu, bool ImportZatrideni, ArrayList velnevioExterniID);
		public event OperaceCallBack OnOperace;

		public delegate void OperaceHotovaCallBack(object status, bool povedlo_se);
		public event OperaceHotovaCallBack OnOperaceHotova2;
		#endregion
		#region synchronizace
		private System.Threading.AutoResetEvent napDone = new System.Threading.AutoResetEvent(false);
		#endregion


		#region privatni promenne
		private object _contextdata;
		private int _co;
		private int _kam;
		private AspeSdilene.Enums.TYP_UZLU _co_typ;
		private AspeSdilene.Enums.TYP_UZLU _kam_typ;
		/// <summary>
		/// Stays false when the handler throws, because the assignment from OnOperace never
		/// completes.
		/// </summary>
		private bool _povedlo_se;
		private AspeServer.Interface.KOPIE_CEHO[] _co_kopirovat = null;
		private string _znacka = null;
		ArrayList _seznamKodu = null;
		private bool _ImportZatrideni;
        private ArrayList _velnevioExterniID;
		#endregion	

	}
	#endregion

	#region MazaniThread
	/// <summary>
	/// Deletes one element: the handler receives the element and the _vcetne_vzorcu flag, and the
	/// completion event hands back the tree node given to the constructor, together with the caught
	/// exception or null.
	/// </summary>
	public class MazaniThread
	{
		#region constructors

		/// <summary>
		/// Leaves _vcetne_vzorcu false; the four-argument constructor sets it from its argument.
		/// </summary>
		public MazaniThread(object data, AspeServer.Interface.IPrvek prvek, System.Windows.Forms.TreeNode node_ke_smazani)
		{
			_contextdata = data;
			_prvek = prvek;
			_tn = node_ke_smazani;
		    _vcetne_vzorcu = false;
		}


		public MazaniThread(object data, AspeServer.Interface.IPrvek prvek, System.Windows.Forms.TreeNode node_ke_smazani, bool vcetneVzorcu)
		{
			_contextdata = data;
			_prvek = prvek;
			_tn = node_ke_smazani;
            _vcetne_vzorcu = vcetneVzorcu;
		}

        #endregion

		#region methods
		public void DoWork()
		{
			if(OnOperace != null)
				OnOperace(_contextdata, null, _prvek, _vcetne_vzorcu);
		}

		public void Starter()
		{
			System.Threading.Thread.Sleep(500);
			AspeSdilene.AspeException ex = null;
			try
			{
				DoWork();
			}
			catch(AspeSdilene.AspeException exn)
			{
				ex = exn;
			}
			napDone.Set();
			System.Threading.Thread.Sleep(500);

			//jdeme ted znova updatovat celou polozku
			if(OnOperaceHotova != null)
				OnOperaceHotova(ex, _tn);  
		}
		#endregion

		#region eventy pro call-backy
		public delegate void OperaceCallBack(object context, object status, AspeServer.Interface.IPrvek prvek, bool vcetneVzorcu);
		public event OperaceCallBack OnOperace;



		public delegate void OperaceHotovaCallBack(object status, TreeNode node_ke_smazani);
		public event OperaceHotovaCallBack OnOperaceHotova;


		#endregion
		#region synchronizace
		private System.Threading.AutoResetEvent napDone = new System.Threading.AutoResetEvent(false);
		#endregion


		#region privatni promenne
		private object _contextdata;
		private AspeServer.Interface.IPrvek _prvek;
		private TreeNode _tn;
		private bool _vcetne_vzorcu;
		#endregion	


	}
	#endregion

	#region ObecnyThread
	/// <summary>
	/// Carries only a context object: the work handler receives it, and the completion handler
	/// receives just the caught exception or null.
	/// </summary>
	public class ObecnyThread
	{
		#region constructors

		public ObecnyThread(object contextdata)
		{
			_contextdata = contextdata;
		}
		#endregion

		#region methods
		public void DoWork()
		{
			if(OnOperaceProved != null)
				OnOperaceProved(_contextdata, null);
		}

		public void Starter()
		{
			System.Threading.Thread.Sleep(500);
			AspeSdilene.AspeException ex = null;
			try
			{
				DoWork();
			}
			catch(AspeSdilene.AspeException exn)
			{
				ex = exn;
			}
			napDone.Set();
			System.Threading.Thread.Sleep(500);

			//jdeme ted znova updatovat celou polozku
			if(OnOperaceHotova != null)
				OnOperaceHotova(ex);  
		}
		#endregion

		#region eventy pro call-backy
		public delegate void OperaceProvedCallBack(object context, object status);
		public event OperaceProvedCallBack OnOperaceProved;

		public delegate void OperaceHotovaCallBack(object status);
		public event OperaceHotovaCallBack OnOperaceHotova;
		#endregion
		#region synchronizace
		private System.Threading.AutoResetEvent napDone = new System.Threading.AutoResetEvent(false);
		#endregion


		#region privatni promenne
		private object _contextdata;
		#endregion	
	}
	#endregion
}
