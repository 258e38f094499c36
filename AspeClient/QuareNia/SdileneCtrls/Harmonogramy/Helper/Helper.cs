/*
 * Turns a date into display text for one unit of time (day, week, month, quarter or year), in
 * whichever way the chosen format asks. Each formatter has a byte-backed enum of formats. Its
 * constructor passes the enum value and one sample string per format, in the same order as the
 * enum values, to the base constructor. TimeToString then switches on TypFormatovani and appends
 * the text for the given date to the caller's StringBuilder, so many labels can be built in one
 * buffer.
 */
using System;
using System.Text;
using System.Drawing.Drawing2D;
using AspeClient.Harmonogram.Helper;
using AspeClient.SdileneCtrls;

namespace QuareNia.SdileneCtrls.Harmonogramy.Helper
{
	internal class DayToStringFormatter : BaseTimeToStringFormatter
	{
		/// <summary>
		/// Each value matches, by position, a sample string in the constructor's array, so a new
		/// value needs a sample at the same index.
		/// </summary>
		public enum Format : byte
		{
            Hodnota = 0x00,
			HodnotaAMesic=0x01,
			Text=0x02,
			TextDlouhy=0x03,
			TextKratky=0x04,
		}

		/// <summary>
		/// With no format given, the day is written as a bare number.
		/// </summary>
		internal DayToStringFormatter() : this(Format.Hodnota)
		{
		}
		internal DayToStringFormatter(Format format)
			: base((byte)format, new string[] { 
                "28, 29, ...",
				"28.11., 29.11., ...",
			    StringResource.LoadString("strDayFormat1"),
			    StringResource.LoadString("strDayFormat2"),
			    StringResource.LoadString("strDayFormat3") })
		{
		}

		public override void TimeToString(StringBuilder sb, DateTime cas)
		{
			// There is no default branch, so a value outside the enum appends nothing.
			switch ((Format)TypFormatovani)
			{
                case Format.Hodnota:
					sb.Append(cas.Day);
					break;
				case Format.HodnotaAMesic:
					// Day and month are not zero-padded: 28 November gives "28.11." and 5 March
					// gives "5.3.".
					sb.AppendFormat("{0}.{1}.", cas.Day, cas.Month);
					break;
                case Format.Text:
					// "ddd" is the abbreviated day name, and "dddd" below is the full name; both
					// follow the current culture.
					sb.Append(cas.ToString("ddd"));
					break;
				case Format.TextDlouhy:
					sb.Append(cas.ToString("dddd"));
					break;
				case Format.TextKratky:
					// Only the first character of the abbreviated day name is appended.
					sb.Append(cas.ToString("ddd")[0]);
					break;
			}
		}
	}

	internal class WeekToStringFormatter : BaseTimeToStringFormatter
	{
		public enum Format : byte
		{
			Hodnota = 0x00,
			HodnotaAMesic = 0x01,
			HodnotaAMesictKratky = 0x02,
		}
		internal WeekToStringFormatter() : this(Format.Hodnota)
		{
		}
		internal WeekToStringFormatter(Format format)
			: base((byte)format, new string[] {
                "1, 2 , ..",
                StringResource.LoadString("strWeekFormat1"),
                "1/1, 1/2, ...",  
            })
		{
		}

		public override void TimeToString(StringBuilder sb, DateTime cas)
		{
			switch ((Format)TypFormatovani)
			{
				case Format.Hodnota:
					sb.Append(DateTimeFunction.Tyden(cas).ToString());
					break;
				case Format.HodnotaAMesic:
					// The full month name comes first, then a slash and the value from
					// DateTimeFunction.Tyden.
					sb.AppendFormat("{0}/{1}", cas.ToString("MMMM"), DateTimeFunction.Tyden(cas));
					break;
				case Format.HodnotaAMesictKratky: 
					// Same layout as above, but the month is written as a number.
					sb.AppendFormat("{0}/{1}", cas.Month.ToString(), DateTimeFunction.Tyden(cas).ToString());
					break;
			}
		}
	}

	internal class MonthToStringFormatter : BaseTimeToStringFormatter
	{
		public enum Format : byte
		{
			Hodnota = 0x00,
			Text = 0x01,
			TextKratky=0x02,
			TextARok=0x03,
			TextKratkyARok=0x04,
			HodnotaARok = 0x05
		}
		internal MonthToStringFormatter() : this(Format.Hodnota)
		{
		}
		internal MonthToStringFormatter(Format format)
			: base((byte)format, new string[] { 
			    "1, 2, ...", 
			    StringResource.LoadString("strMonthFormat1"),
			    "I, II, ..", 
			    StringResource.LoadString("strMonthFormat2"),
                "I 2004,II 2004, ...", 
                "1 2004, 2 2004, ..." })
		{
		}

		public override void TimeToString(StringBuilder sb, DateTime cas)
		{
			switch ((Format)TypFormatovani)
			{
				case Format.Hodnota:
					sb.Append(cas.Month.ToString());
					break;
				case Format.HodnotaARok:
					// The month number and year are separated by a space: November 2004 gives "11
					// 2004".
					sb.AppendFormat("{0} {1}",cas.Month,cas.Year);
					break;
				case Format.Text:
					sb.Append(cas.ToString("MMMM"));
					break;
				case Format.TextARok:
					sb.AppendFormat("{0} {1}", cas.ToString("MMMM"), cas.Year);
					break;
				case Format.TextKratky:
					sb.Append(cas.ToString("MMM"));
					break;
				case Format.TextKratkyARok:
					sb.AppendFormat("{0} {1}", cas.ToString("MMM"), cas.Year);
					break;
			}
		}
	}

	internal class QuarterToStringFormatter : BaseTimeToStringFormatter
	{
		public enum Format : byte
		{
			Hodnota = 0x00,
			Text = 0x01,
			TextARok = 0x02,
			HodnotaARok=0x03,
		}
		internal QuarterToStringFormatter() : this(Format.Hodnota)
		{
		}
		internal QuarterToStringFormatter(Format format)
			: base((byte)format, new string[] {
                "1, 2 , ...", 
                "I, II, ...", 
                "2004/I, 2004/II, ...", 
                "2004/1, 2004/2, ..." })
		{
		}

		public override void TimeToString(StringBuilder sb, DateTime cas)
		{
			switch ((Format)TypFormatovani)
			{
				case Format.Hodnota:
					sb.Append(DateTimeFunction.Ctvrtleti(cas));
					break;
				case Format.HodnotaARok:
					// The year comes first here, then a slash and the value from
					// DateTimeFunction.Ctvrtleti.
					sb.AppendFormat("{0}/{1}",cas.Year, DateTimeFunction.Ctvrtleti(cas));
					break;
				case Format.Text:
					sb.Append(DateTimeFunction.CtvrtletiText(cas));
					break;
				case Format.TextARok:
					sb.AppendFormat("{0}/{1}", cas.Year, DateTimeFunction.CtvrtletiText(cas));
					break;
			}
		}
	}

	internal class YearToStringFormatter : BaseTimeToStringFormatter
	{
		public enum Format : byte
		{
			Hodnota = 0x00,
			HodnotaKratka = 0x01,
			HodnotaKratkaApostrof = 0x02
		}
		internal YearToStringFormatter() : this(Format.Hodnota)
		{
		}
		internal YearToStringFormatter(Format format)
			: base((byte)format, new string[] {
                "2004, 2005, ...", 
                "04, 05, ...",
                "'04, '05, ...", })
		{
		}

		public override void TimeToString(StringBuilder sb, DateTime cas)
		{
			switch ((Format)TypFormatovani)
			{
				case Format.Hodnota:
					sb.Append(cas.Year.ToString());
					break;
				case Format.HodnotaKratka:
					// "yy" keeps only the last two digits of the year, so 2004 gives "04".
					sb.Append(cas.ToString("yy"));
					break;
				case Format.HodnotaKratkaApostrof:
					// An apostrophe goes before the two digits, so 2004 gives "'04".
					sb.AppendFormat("'{0}",cas.ToString("yy"));
					break;
			}
		}
	}
}
