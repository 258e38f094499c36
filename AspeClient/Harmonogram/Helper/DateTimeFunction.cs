using System;
using System.Globalization;

namespace AspeClient.Harmonogram.Helper
{
	/// <summary>
	/// Class DateTimeFunction
	/// </summary>
    internal sealed class DateTimeFunction
    {
        /// <summary>
        /// Construct DateTimeFunction
        /// </summary>
        private DateTimeFunction()
        {
        }

        /// <summary>
        /// Method Ctvrtleti
        /// </summary>
        /// <param name="cas">DateTime</param>
        /// <returns>int</returns>
        public static	int Ctvrtleti(DateTime cas)
		{
			// Maps months 1-3 to 1, 4-6 to 2, 7-9 to 3 and 10-12 to 4; e.g. May gives (5 + 2) / 3
			// = 2 by integer division.
			return (cas.Month + 2) / 3;
		}

        /// <summary>
        /// Method Tyden
        /// </summary>
        /// <param name="cas">DateTime</param>
        /// <returns>int</returns>
        public static	int Tyden(DateTime cas)
		{
			// Week numbering follows the UI culture's calendar, week rule and first day of week,
			// so the same date can get a different number on another machine.
			CultureInfo ci = CultureInfo.CurrentUICulture;
			return ci.Calendar.GetWeekOfYear (cas, ci.DateTimeFormat.CalendarWeekRule, ci.DateTimeFormat.FirstDayOfWeek);
		}

        /// <summary>
        /// Method CtvrtletiText
        /// </summary>
        /// <param name="cas">DateTime</param>
        /// <returns>string</returns>
        public static	string CtvrtletiText(DateTime cas)
		{
			switch (Ctvrtleti (cas))
			{
				case 1:
					return "I";
				case 2:
					return "II";
				case 3:
					return "III";
				case 4:
					return "IV";
				// Unreachable for a valid DateTime, since the quarter is always 1 to 4.
				default:
					return "";
			}
		}

    }

}
