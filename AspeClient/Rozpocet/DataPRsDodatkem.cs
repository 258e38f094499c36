namespace AspeClient.Rozpocet
{
	/// <summary>
	/// Datatypy pro modulkrmm
	/// </summary>
	public struct DataPRsDodatkem
	{
		public bool s_dodatkem;
		public decimal mnozstviFak;
		public decimal mnozstviPro;
		/// <summary>
		/// Navazující, ale bez množství
		/// </summary>
		public bool navazujici;
		/// <summary>
		/// Identifies the addendum that s_dodatkem refers to.
		/// </summary>
		public int KodDod; // Kód dodatku
	}
}
