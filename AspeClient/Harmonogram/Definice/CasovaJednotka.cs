namespace AspeClient.Harmonogram.Definice
{
	/// <summary>
	/// Vyctovy datovy typ definujici pouzite casove jednotky
	/// </summary>
	public enum CasovaJednotka
	{
		Minuta = 0,
		Hodina = 1,
		Den = 2,
		Tyden = 3,
		Mesic = 4,
		Ctvrtleti = 5,
		Rok = 6
		
	}
}
