/*
 * Event arguments that carry one TreeNode in the public uzelStromu field, used by the
 * ObsluhaUdalostiZmenyStromu delegate of StromUtvary; the constructor stores the node as given,
 * null included.
 */
#pragma warning disable 1591 //no XML warnings
using System;

using System.Windows.Forms;
using AspeSdilene.Enums;


namespace AspeClient.modulAspe
{
	/// <summary>
	/// Summary description for ArgumentyEventuZmenyStromu.
	/// </summary>
	public class ArgumentyEventuZmenyStromu : System.EventArgs
	{
		public TreeNode uzelStromu;

		public ArgumentyEventuZmenyStromu( TreeNode uzelStromu )
		{
			this.uzelStromu = uzelStromu;
		}
	}
}
#pragma warning restore 1591
