/*
 * Two grid classes are built from a named configuration. ZarazeniSFDIIGrid fills placeholders {0}
 * and {1} of its configuration text with K_Isprofond and Rok. CisXGrid appends the GridWhere text
 * to the filter the base class builds from the column settings.
 */
using AspeSdilene;
using AspeServer.Interface;


namespace AspeServer.Jadro
{
	/// <summary>
	/// Treti dil XGridu.
	/// </summary>
	public class  ZarazeniSFDIIGrid : xgrid, ICisXGrid
	{
		private int k_isprofond;
		private int rok;

		public ZarazeniSFDIIGrid(string configName) : base(configName)
		{}


		public int K_Isprofond
		{
			get{return k_isprofond;}
			set{k_isprofond = value;}
		}

		public int Rok
		{
			get{return rok;}
			set{rok = value;}
		}

		/// <summary>
		/// Doplni konfiguraci.
		/// </summary>
		/// <param name="konfig">Konfigurace.</param>
		/// <returns>Doplnena konfigurace.</returns>
		protected override string DoplnXMLKonfiguraciParametry(string konfig)
		{
			konfig = string.Format(konfig, k_isprofond, rok);
			return konfig;
		}
		/// <summary>
		/// GridWhere is write-only, and this class never reads the stored value.
		/// </summary>
		string _GridWhere = "";

		public string GridWhere
		{
			set { _GridWhere = value; }
		}
	}

	/// <summary>
	/// Třída starající se o grid filtry.
	/// </summary>
	public class  CisXGrid : xgrid, ICisXGrid
	{
		public CisXGrid(string configName) : base(configName)
		{}
		string _GridWhere = "";

		public string GridWhere
		{
			set { _GridWhere = value; }
		}


		[ModifyAttribute("AB","24.03.2005", TypUpravy.OpravaAplikace, Popis="oprava chyby cislo 050021")]
		[ModifyAttribute("AB","30.03.2005", TypUpravy.OpravaAplikace, Popis="opet oprava chyby cislo 050021")]
		protected override string SestavRetezecFiltrovacichSloupcu(Interface.NastaveniGridu nastaveni)
		{
			string sqlFiltr = base.SestavRetezecFiltrovacichSloupcu(nastaveni);
			// AND is inserted only when both parts are non-empty. For example, "a = 1" plus "b =
			// 2" gives "a = 1 AND b = 2", while an empty base filter gives just "b = 2".
			if (sqlFiltr.Length > 0 && _GridWhere != "")
				sqlFiltr += " AND ";
			sqlFiltr += _GridWhere;

			return sqlFiltr;
		}
	
	}
}
