using System;

namespace AspeClient.Rozpocet
{
	/// <summary>
	/// Zaokrouhlování a převody čísel formulářů položky rozpočtu (ucPRUdaje, ucPRTabCenX, stromy rozpadu a rozpisu).
	/// RoundNorm (na 2 místa) je společný QuareNia.SdileneCtrls.StaticFce (038); RoundNorm1 a O2D napsány z volajících.
	/// </summary>
	public class StaticFce : QuareNia.SdileneCtrls.StaticFce
	{
		/// <summary>
		/// Zaokrouhlí na daný počet desetinných míst (počet míst JOC varianty, množství) stejně jako server
		/// (Roundy.RoundNorm(d, pocet)): polovina nahoru, 2,345 na 2 místa dá 2,35.
		/// </summary>
		public static decimal RoundNorm1(decimal d, int pocetDesetinnychMist)
		{
			decimal rad = (decimal)Math.Pow(10, pocetDesetinnychMist);
			return Math.Floor(d * rad + 0.5M) / rad;
		}

		/// <summary>Hodnota buňky nebo políčka jako decimal; null a DBNull jsou 0.</summary>
		public static decimal O2D(object hodnota)
		{
			return hodnota == null || hodnota == DBNull.Value ? 0m : Convert.ToDecimal(hodnota);
		}
	}
}
