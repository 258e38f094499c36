using AspeClient.SdileneCtrls.MR;

namespace AspeClient.Rozpocet.ucUdaje.PR.Rozpad
{
	/// <summary>
	/// Dialog výkazu výměr položky a řádku rozpadu (ucPRUdaje, ucStromRozpadu3, ucUdajePKV): tentýž dialog jako
	/// fVykazVymer datové základny (021), pod jménem a se členy, které volá rozpočet — editor výkazu _vykazVymer
	/// a proměnné položky (množství, výkon, počet dní) předané editoru. Napsáno z volajících.
	/// </summary>
	public class frmVykazVymer : AspeClient.DatoveZakladny.fVykazVymer
	{
		/// <summary>Editor výkazu (Xml, TextZmenen, PosledniVysledek).</summary>
		public VykazVymerEdit _vykazVymer
		{
			get { return vykazVymer1; }
		}

		/// <summary>Výkaz smí používat proměnné položky (MN, VYKON, DNY).</summary>
		public bool PouzivatPromenne
		{
			set { vykazVymer1.PouzivatPromenne = value; }
		}

		public float PrMnozstvi
		{
			set { vykazVymer1.PrMnozstvi = value; }
		}

		public float PrVykon
		{
			set { vykazVymer1.PrVykon = value; }
		}

		public float PrPocetDni
		{
			set { vykazVymer1.PrPocetDni = value; }
		}

		public int PocetDesetinnychMist
		{
			get { return vykazVymer1.PocetDesetinnychMist; }
			set { vykazVymer1.PocetDesetinnychMist = value; }
		}

		/// <summary>Editor zapomene původní Xml výkazu (před výpočtem dalšího řádku rozpadu).</summary>
		public void MyReload()
		{
			vykazVymer1.MyReload();
		}
	}
}
