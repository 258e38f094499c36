using AspeSdilene.Enums;

namespace AspeClient.Rozpocet
{
	/// <summary>
	/// Data to save a muster TreeView node
	/// </summary>
	public struct TreeViewVisibleNode
	{
		/// <summary>
		/// Instance of Uzel treeview node
		/// </summary>
		public Uzel uzel;
		/// <summary>
		/// Stored next to the node so its type and record code can be read without going back to
		/// the node.
		/// </summary>
		public TYP_UZLU typ_uzlu;
		public int kod_vety;
	}
}
