/*
 * Rounds to two decimals, nudging away from zero first, so 2.345 becomes 2.35, not 2.34.
 */
using System;

namespace QuareNia.SdileneCtrls
{
    public class StaticFce
    {
        public static decimal RoundNorm(decimal d)
        {
            return decimal.Round(d + 0.000001M * Math.Sign(d), 2);
        }

        public static decimal RoundNorm(float f)
        {
            return decimal.Round((decimal)(f + 0.000001D * Math.Sign(f)), 2);
        }

    }
}
