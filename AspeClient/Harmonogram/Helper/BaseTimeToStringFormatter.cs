/*
 * Turns a DateTime into a schedule header label for one time unit, in one of several selectable
 * styles. BaseTimeToStringFormatter holds the selected style index and a description array whose
 * length sets how many styles exist. Each subclass pairs a byte enum with a description array in
 * the same order and appends the matching text to a caller-supplied StringBuilder. Selecting a
 * style outside the array raises ArgumentOutOfRangeException, so TimeToString only receives
 * indexes its enum defines.
 */
using System;
using System.Text;
using AspeClient.Tools;

namespace AspeClient.Harmonogram.Helper
{
	internal abstract class BaseTimeToStringFormatter : ITimeToStringFormatter
	{
		private	byte	_formatovani;
		private string[]	_popisy;

		protected BaseTimeToStringFormatter(byte format, string[] popisy)
		{
			// The descriptions must be stored before TypFormatovani is set, because its range
			// check reads their length.
			_popisy = popisy;
			
			TypFormatovani = format;
		}

		public byte	TypFormatovani
		{
			get
			{
				return _formatovani;
			}
			set
			{
				// Valid indexes run from 0 to the description count minus one, so with three
				// descriptions, 3 and above throw.
				if (value >= PocetDruhuFormatovani)
					throw new ArgumentOutOfRangeException ();
				
				_formatovani = value;
            }
		}
		
		public string PopisFormatovani(byte index)
		{
			if (index >= PocetDruhuFormatovani)
				throw new ArgumentOutOfRangeException ();

			return _popisy[index];
		}

		public byte PocetDruhuFormatovani
		{ 
			get 
			{ 
				return ((byte) _popisy.Length); 
			} 
		}

		public abstract void TimeToString(StringBuilder sb, DateTime cas);

		/// <summary>
		/// Returns the stored array itself, not a copy, and FormatEditor lists it for selection
		/// through KonfiguraceRadku.TextyFormatu.
		/// </summary>
		public string[]	PopisyFormatovani
		{
			get
			{ 
				return _popisy; 
			}
		}
	}


	internal class MinuteToStringFormatter : BaseTimeToStringFormatter
	{
         
        /// <summary>
        /// DECLARATIONS
        /// </summary>
		public enum Format : byte
		{
			Hodnota = 0,
			HodnotaAHodina,
			HodnotaSPopisem
		}
		
        /// <summary>
        /// PUBLIC INTERFACES
        /// </summary>
		internal MinuteToStringFormatter() : this(Format.Hodnota)
		{}

		internal MinuteToStringFormatter(Format format) : base((byte) format, new string[] {"10, 11, ...", "13:10, 13:11, ...", "10min, 11min, ..."}) 
		{}
		
		public override void TimeToString(StringBuilder sb, DateTime cas)
		{
			switch ((Format) TypFormatovani)
			{
				case Format.Hodnota:
					sb.Append (cas.Minute.ToString());
					break;
				case Format.HodnotaAHodina:
					// Minutes are padded to two digits but hours are not, so 9:05 gives "9:05",
					// whereas Hodnota gives just "5".
					sb.AppendFormat ("{0}:{1:00}", cas.Hour, cas.Minute);
					break;
				case Format.HodnotaSPopisem:
					sb.AppendFormat ("{0}min", cas.Minute);
					break;
			}

		}
	}

	
	internal class HourToStringFormatter : BaseTimeToStringFormatter
	{
		public enum Format : byte
		{
			Hodnota = 0,
			HodnotaAMinuta,
			HodnotaSPopisem
		}

		internal HourToStringFormatter() : this(Format.Hodnota)
		{}

		internal HourToStringFormatter(Format format) : base((byte) format, new string[] {"13, 14, ...", "13:00, 14:00, ...", "13h, 14h, ..."})
		{}

		public override void TimeToString(StringBuilder sb, DateTime cas)
		{
			switch ((Format) TypFormatovani)
			{
				case Format.Hodnota:
					sb.Append (cas.Hour.ToString());
					break;
				case Format.HodnotaAMinuta:
					// Minutes are not read, so 13:45 still gives "13:00".
					sb.AppendFormat ("{0}:00", cas.Hour);
					break;
				case Format.HodnotaSPopisem:
					sb.AppendFormat ("{0}h", cas.Hour);
					break;
			}
		}
	}

	internal class DayToStringFormatter : BaseTimeToStringFormatter
	{
		public enum Format : byte
		{
			Hodnota = 0,
			HodnotaAMesic,
			Text,
			TextDlouhy,
			TextKratky
		}
		
		internal DayToStringFormatter() : this(Format.Hodnota)
		{}
		
		internal DayToStringFormatter(Format format) 
			: base((byte) format, new string[] {
				"28, 29, ...", 
				"28.11., 29.11., ...", 
				Resource.VratString("hgm", "strDayPO"), 
				Resource.VratString("hgm", "strDayPondeli"), 
				Resource.VratString("hgm", "strDayP")
			})
		{}
		
		public override void TimeToString(StringBuilder sb, DateTime cas)
		{
			switch ((Format) TypFormatovani)
			{
				case Format.Hodnota:
					sb.Append (cas.Day);
					break;
				case Format.HodnotaAMesic:
					// Neither part is padded: 28 November gives "28.11." and 5 March gives "5.3.".
					sb.AppendFormat ("{0}.{1}.", cas.Day,cas.Month);
					break;
				case Format.Text:
					sb.Append (cas.ToString ("ddd"));
					break;
				case Format.TextDlouhy:
					sb.Append (cas.ToString ("dddd"));
					break;
				case Format.TextKratky:
					// Takes only the first character of the abbreviated day name from the current
					// culture.
					sb.Append (cas.ToString ("ddd")[0]);
					break;
			}
		}
	}

	internal class WeekToStringFormatter : BaseTimeToStringFormatter
	{
		public enum Format : byte
		{
			Hodnota = 0,
			HodnotaAMesic,
			HodnotaAMesictKratky
		}
		
		internal WeekToStringFormatter() : this(Format.Hodnota)
		{}
		
		internal WeekToStringFormatter(Format format) : base((byte) format, new string[] {"1, 2 , ..", Resource.VratString("hgm", "strWeek"), "1/1, 1/2, ..."})
		{}
		
		public override void TimeToString(StringBuilder sb, DateTime cas)
		{
			switch ((Format) TypFormatovani)
			{
				case Format.Hodnota:
					// The week number comes from DateTimeFunction.Tyden, which uses the current UI
					// culture's calendar, week rule and first day of week.
					sb.Append (DateTimeFunction.Tyden(cas).ToString());
					break;
				case Format.HodnotaAMesic:
					// Writes the full month name from the current culture, a slash, then the week
					// number.
					sb.AppendFormat ("{0}/{1}", cas.ToString ("MMMM"), DateTimeFunction.Tyden (cas));
					break;
				case Format.HodnotaAMesictKratky:
					sb.AppendFormat ("{0}/{1}", cas.Month.ToString (), DateTimeFunction.Tyden (cas).ToString ());					
					break;
			}
		}
	}

	internal class MonthToStringFormatter : BaseTimeToStringFormatter
	{
		public enum Format : byte
		{
			Hodnota = 0,
			Text,
			TextKratky,
			TextARok,
			TextKratkyARok,
			HodnotaARok
		}
		
		internal MonthToStringFormatter() : this(Format.Hodnota)
		{}
		
		/// <summary>
		/// The six descriptions follow the enum order: Hodnota, Text, TextKratky, TextARok,
		/// TextKratkyARok, HodnotaARok.
		/// </summary>
		internal MonthToStringFormatter(Format format) : base((byte) format, new string[] {
			"1, 2, ...", 
			Resource.VratString("hgm", "strMonth1"), 
			"I, II, ..", 
			Resource.VratString("hgm", "strMonth2"), 
			"I 2004,II 2004, ...", 
			"1 2004, 2 2004, ..."}
			)
		{}
		
		public override void TimeToString(StringBuilder sb, DateTime cas)
		{
			switch ((Format) TypFormatovani)
			{
				case Format.Hodnota:
					sb.Append (cas.Month.ToString());
					break;
				case Format.HodnotaARok:
					sb.AppendFormat ("{0} {1}", cas.Month, cas.Year);
					break;
				case Format.Text:
					sb.Append (cas.ToString ("MMMM"));
					break;
				case Format.TextARok:
					sb.AppendFormat ("{0} {1}", cas.ToString ("MMMM"), cas.Year);
					break;
				case Format.TextKratky:
					sb.Append (cas.ToString ("MMM"));
					break;
				case Format.TextKratkyARok:
					sb.AppendFormat ("{0} {1}", cas.ToString ("MMM"), cas.Year);
					break;
			}
		}
	}

	internal class QuarterToStringFormatter : BaseTimeToStringFormatter
	{
		public enum Format : byte
		{
			Hodnota = 0,
			Text,
			TextARok,
			HodnotaARok
		}
		
		internal QuarterToStringFormatter() : this(Format.Hodnota)
		{}
		
		internal QuarterToStringFormatter(Format format) : base((byte) format, new string[] {"1, 2 , ...", "I, II, ...", "2004/I, 2004/II, ...", "2004/1, 2004/2, ..."})
		{}
		
		public override void TimeToString(StringBuilder sb, DateTime cas)
		{
			switch ((Format) TypFormatovani)
			{
				case Format.Hodnota:
					// Ctvrtleti computes (Month + 2) / 3 in integer division, so November gives 13
					// / 3 = 4.
					sb.Append(DateTimeFunction.Ctvrtleti(cas));
					break;
				case Format.HodnotaARok:
					// Year comes first, then the quarter, so November 2004 gives "2004/4".
					sb.AppendFormat ("{0}/{1}", cas.Year, DateTimeFunction.Ctvrtleti (cas)); 
					break;
				case Format.Text:
					sb.Append (DateTimeFunction.CtvrtletiText (cas));
					break;
				case Format.TextARok:
					sb.AppendFormat ("{0}/{1}", cas.Year, DateTimeFunction.CtvrtletiText (cas));  
					break;
			}
		}
	}

	internal class YearToStringFormatter : BaseTimeToStringFormatter
	{
		public enum Format : byte
		{
			Hodnota = 0,
			HodnotaKratka,
			HodnotaKratkaApostrof
		}

		internal YearToStringFormatter() : this(Format.Hodnota)
		{}

		internal YearToStringFormatter(Format format) : base((byte) format, new string[] {"2004, 2005, ...", "04, 05, ...", "'04, '05, ..."})
		{}
		
		public override void TimeToString(StringBuilder sb, DateTime cas)
		{
			switch ((Format) TypFormatovani)
			{
				case Format.Hodnota:
					sb.Append (cas.Year.ToString());
					break;
				case Format.HodnotaKratka:
					// The "yy" format gives a two-digit year: 2004 gives "04", and the apostrophe
					// style below gives "'04".
					sb.Append (cas.ToString ("yy"));
					break;
				case Format.HodnotaKratkaApostrof:
					sb.AppendFormat ("'{0}", cas.ToString ("yy"));
					break;
			}
		}
	}
}
