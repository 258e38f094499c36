using System;
using System.Data;
using AspeSdilene.Enums;

namespace AspeClient.Rozpocet
{
	/// <summary>
	/// Tag uzlu stromu rozpočtu: kód věty, kód uzlu v r_strom, kód předchůdce v r_strom a typ uzlu.
	/// Napsáno z volajících (strom rozpočtu, realizace, ZBV); žádný soubor ho nenese.
	/// </summary>
	public class Uzel
	{
		public int Kod;
		public int KodRStrom;
		public int KodPredchudceRStrom;
		public TYP_UZLU TypUzlu;

		public Uzel(int kod, int kodRStrom, int kodPredchudceRStrom, TYP_UZLU typUzlu)
		{
			Kod = kod;
			KodRStrom = kodRStrom;
			KodPredchudceRStrom = kodPredchudceRStrom;
			TypUzlu = typUzlu;
		}

		/// <summary>Z věty r_strom, jak ji vrací založení nové položky (kod, k_predch, k_typ_uzlu, k_vety).</summary>
		public Uzel(DataRow rStrom)
			: this(Convert.ToInt32(rStrom["k_vety"]), Convert.ToInt32(rStrom["kod"]),
				rStrom["k_predch"] == DBNull.Value ? -1 : Convert.ToInt32(rStrom["k_predch"]), (TYP_UZLU)Convert.ToInt32(rStrom["k_typ_uzlu"]))
		{
		}
	}
}
