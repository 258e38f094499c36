/*
 * Stores money values as 64-bit integers scaled by 10000 under type byte 0x6b, so 12.3456m is
 * written as 123456.
 */
using System;
using System.Data.SqlTypes;
using System.Globalization;

namespace AspeServer.Jadro
{
	[FirstByteSQLTypeIndicator(0x6b)]
	public class SQLMoneyListCreator : SQLListCreator
	{
		private const int UNIT_SIZE = 8;

		public SQLMoneyListCreator(): this(16){}

		public SQLMoneyListCreator(int size): base(checked(8 * size))
		{
		}


		public void AddNull()
		{
			SetNullInt64();
		}


		public void AddValue(decimal value)
		{
			// The cast to long drops digits past the fourth decimal: 1.23456m becomes 12345.6 and
			// then 12345. Values outside the range of long throw OverflowException.
			SetInt64((long)(value * 10000));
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
				AddValue(ic.ToDecimal(CultureInfo.CurrentCulture));
			} 
			else 
			{
				// SqlMoney is not IConvertible, so it is unwrapped to a decimal through Value.
				if (value is SqlMoney) 
				{
					AddValue(((SqlMoney)value).Value);
				} 
				else 
				{
					AddValue((decimal)value);
				}
			}
		}
	}
}
