/*
 * Holds two static seven-element flag arrays: every flag in sesCR is true, but only the first in
 * outSoupisPraci.
 */
namespace AspeServer.Interface
{
    public class MozneVystupy
    {
        public static readonly bool[] sesCR = new bool[7] { true, true, true, true, true, true, true };

        public static readonly bool[] outSoupisPraci = new bool[7] { true, false, false, false, false, false, false };
    }
}
