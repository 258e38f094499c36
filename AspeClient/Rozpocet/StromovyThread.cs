using System.Windows.Forms;

namespace AspeClient.Rozpocet
{
	/// <summary>
	/// Vlákno obnovy stromu rozpočtu (RozpocetStrom.RefreshujToVThreadu): předá kontext volání a výchozí uzel
	/// obsluze OnOperace (RefreshujStromThread), která prochází strom sama. Napsáno z volajícího, jako MazaniThread.
	/// </summary>
	class StromovyThread
	{
		object _contextdata;
		TreeNode _tn;
		public event OperaceCallBack OnOperace;

		public StromovyThread(object data, TreeNode tn)
		{
			_contextdata = data;
			_tn = tn;
		}

		public delegate void OperaceCallBack(object context, TreeNode tn);

		public void Starter()
		{
			if (OnOperace != null)
				OnOperace(_contextdata, _tn);
		}
	}
}
