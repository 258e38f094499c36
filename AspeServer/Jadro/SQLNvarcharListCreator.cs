/*
 * Writes strings as length-prefixed UTF-16 under type byte 0x66: a 16-bit byte count followed by
 * the characters.
 */
using System;
using System.Globalization;
using System.Text;

namespace AspeServer.Jadro
{
	[FirstByteSQLTypeIndicator(0x66)]
	public class SQLNvarcharListCreator : SQLListCreator
	{
		public SQLNvarcharListCreator(): this(16){}

		public SQLNvarcharListCreator(int size): base(checked(16 * size))
		{
		}


		public void AddNull()
		{
			SetNullInt16();
		}


		public void AddValue(string value)
		{
			if (value == null) 
			{
				AddNull();
				return;
			}

			// Strings are cut to 4000 characters, so the byte count never exceeds 8000 and fits
			// the 16-bit prefix.
			if (value.Length > 4000) 
			{
				value = value.Substring(0, 4000);
			}
			// Reserves the text bytes plus 4 before writing; for example, "abc" reserves 10 bytes
			// and records a length of 6.
			CheckArrayBounds(checked(value.Length * 2 + 4));
			SetInt16(checked(value.Length * 2));
			Encoding.Unicode.GetBytes(value, 0, value.Length, _data, _ptr);
			// GetBytes does not move _ptr, so _ptr is advanced here by the byte count.
			_ptr = checked(_ptr + value.Length * 2);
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
				AddValue(ic.ToString(CultureInfo.CurrentCulture));
			} 
			else 
			{
				AddValue((string)value);
			}
		}
	}
}
