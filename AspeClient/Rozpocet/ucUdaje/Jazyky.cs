namespace AspeClient.Rozpocet.ucUdaje
{
	/// <summary>
	/// Kód jazyka (c_jazyky.kod z VratDetailyJazyku) druhého popisu stavebního dílu (ucSDudaje). Hodnoty podle
	/// ostatních volajících téhož kódu (019 UdajeZakazka_Udaje, 028 Udaje_PolozkaZP_Udaje: 1 CZ, 2 SK, 3 EN, 4 GE, 5 FR).
	/// </summary>
	public enum E_JAZYK
	{
		CZ = 1,
		SK = 2,
		EN = 3,
		GE = 4,
		FR = 5
	}

	/// <summary>Týž kód jazyka pod jmény, jimiž ho čte položka rozpočtu (ucPRUdaje).</summary>
	public enum AspeJazyk
	{
		Cestina = E_JAZYK.CZ,
		Slovencina = E_JAZYK.SK,
		Anglictina = E_JAZYK.EN,
		Nemcina = E_JAZYK.GE,
		Francouzstina = E_JAZYK.FR
	}
}
