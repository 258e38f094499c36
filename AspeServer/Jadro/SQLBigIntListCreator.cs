/*
 * Collects 64-bit integers under type byte 0x6a, sizing the initial buffer at UNIT_SIZE bytes per
 * expected value (128 by default). The object overload turns IsNull matches into null entries and
 * converts the rest to long.
 */
using System;
using System.Globalization;

namespace AspeServer.Jadro
{
	[FirstByteSQLTypeIndicator(0x6a)]
	public class SQLBigIntListCreator : SQLListCreator
	{
		private const int UNIT_SIZE = 8;

		public SQLBigIntListCreator(): this(16){}

		/// <summary>
		/// checked makes an oversized count throw OverflowException instead of wrapping to a
		/// negative capacity.
		/// </summary>
		public SQLBigIntListCreator(int size): base(checked(UNIT_SIZE * size))
		{
		}


		public void AddNull()
		{
			SetNullInt64();
		}


		public void AddValue(long value)
		{
			SetInt64(value);
		}


		public override void AddValue(object value)
		{
			if (IsNull(value)) 
			{
				AddNull();
				return;
			}

			IConvertible ic = value as IConvertible;
			if (ic != null) 
			{
				AddValue(ic.ToInt64(CultureInfo.CurrentCulture));
			} 
			else 
			{
				AddValue((long)value);
			}
		}
	}
}
