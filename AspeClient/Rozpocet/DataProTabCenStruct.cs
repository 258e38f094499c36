namespace AspeClient.Rozpocet
{
	/// <summary>
	/// Slouží k uložení mnoužtví pro dataview
	/// - jedná se o pomocnou struktůru, užitou pro funkci DatViewInit v modulu clTRKC
	/// </summary>
	public struct DataProTabCenStruct
	{
		/// <summary>
		/// Four decimal values kept together for a single dataview row.
		/// </summary>
		public decimal Mnozstvi, NC, MA, OC;
	}
}
