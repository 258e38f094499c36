/*
 * Holds shared read-only values for the schedule: one-minute, one-hour and one-day time steps,
 * header and grid line colors, 16-pixel unit and row sizes, a designer category name and a key
 * string.
 */
using System;
using System.Drawing;

namespace AspeClient.Harmonogram.Definice
{

	internal sealed class Constants
	{
        internal static readonly TimeSpan PRIRUSTEK_MINUTA = new TimeSpan (0,0,1,0,0);
        internal static readonly TimeSpan PRIRUSTEK_HODINA = new TimeSpan (0,1,0,0,0);
        internal static readonly TimeSpan PRIRUSTEK_DEN =  new TimeSpan (1,0,0,0,0);
		internal static readonly Color BARVA_POZADI_HLAVICKY = Color.LightYellow;
		internal static readonly Color BARVA_LINKY_SVETLA = Color.LightGray;
		internal static readonly Color BARVA_LINKY_TMAVA = Color.Black;
		internal static readonly Color BARVA_LINKY_SVATEK = Color.LightSalmon;

		internal const byte VELIKOST_JEDNOTKY = 16;
		internal const byte VYSKA_RADKU_HLAVICKY = 16;
		internal const byte VYSKA_RADKU = 16;

		internal const string DESIGNER_KATEGORIE = "Vlastnosti";
		internal const string keyDsHgm = "strukturaHGM";

		/// <summary>
		/// The private constructor keeps the class from being instantiated, and all its members are
		/// static or const.
		/// </summary>
		private Constants()
		{
		}
	}
}
