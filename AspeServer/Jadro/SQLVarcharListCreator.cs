/*
 * Writes strings under type byte 0x67 as a 16-bit length followed by one byte per character in
 * Encoding.Default. The initial buffer is sized at 256 bytes per expected value.
 */
using System;
using System.Globalization;
using System.Text;

namespace AspeServer.Jadro
{
	[FirstByteSQLTypeIndicator(0x67)]
	public class SQLVarcharListCreator : SQLListCreator
	{
		public SQLVarcharListCreator(): this(16){}

		public SQLVarcharListCreator(int size): base(checked(256 * size))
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

			// Strings are cut to 8000 characters, the largest length SQL Server varchar allows.
			if (value.Length > 8000) 
			{
				value = value.Substring(0, 8000);
			}

			// Reserves the text length plus 4 bytes; for example, "abc" reserves 7 bytes and
			// records a length of 3.
			CheckArrayBounds(checked(value.Length + 4));
			SetInt16(value.Length);
			Encoding.Default.GetBytes(value, 0, value.Length, _data, _ptr);
			_ptr = checked(_ptr + value.Length);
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
