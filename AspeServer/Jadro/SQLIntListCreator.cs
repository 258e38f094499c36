/*
 * Collects 32-bit integers under type byte 0x65 through the SetInt helpers, with an initial buffer
 * of 4 bytes per expected value (64 by default). Values matching IsNull become null entries, and
 * other values go through ToInt32.
 */
using System;
using System.Globalization;

namespace AspeServer.Jadro
{
	[FirstByteSQLTypeIndicator(0x65)]
	public class SQLIntListCreator : SQLListCreator
	{
		public SQLIntListCreator(): this(16){}

		public SQLIntListCreator(int size): base(checked(4 * size))
		{
		}


		public void AddNull()
		{
			SetNullInt();
		}


		public void AddValue(int i)
		{
			SetInt(i);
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
				AddValue(ic.ToInt32(CultureInfo.CurrentCulture));
			} 
			else 
			{
				AddValue((int)value);
			}
		}
	}
}
