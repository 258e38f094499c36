/*
 * Decimal rounding helpers. RoundNorm with one argument nudges the value 0.000001 away from zero
 * before rounding to two places, so 2.345 becomes 2.35, where Math.Round alone rounds a midpoint
 * to even (2.34). The two-argument versions round halves up by floor, so -2.5 to 0 places gives
 * -2.
 */
using System;

namespace AspeServer.Jadro
{
	public class Roundy
	{
        private static int decDig = 2;
		public static Decimal RoundNorm(Decimal d)
		{
			return Math.Round(d + 0.000001M * Math.Sign(d), decDig);
		}
		public static Decimal RoundNorm(double f)
		{
			return Math.Round((decimal)(f + 0.000001 * Math.Sign(f)), decDig);
		}
		public static Decimal Round(Decimal d, byte pocetDesetinnychMist)
		{
			Decimal cislo10OctVysce = (Decimal)Math.Pow(10, pocetDesetinnychMist);
			return ((Math.Floor(d * cislo10OctVysce + 0.5M))) / cislo10OctVysce;
		}

		public static Decimal RoundNorm(Decimal d, int pocetDesetinnychMist)
		{
			Decimal cislo10OctVysce = (Decimal)Math.Pow(10, pocetDesetinnychMist);
			return ((Math.Floor(d * cislo10OctVysce + 0.5M))) / cislo10OctVysce;
		}
	}
}
