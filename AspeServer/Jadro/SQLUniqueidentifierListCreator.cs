/*
 * Appends GUIDs under type byte 0x69 as the 16 bytes from Guid.ToByteArray, and writes the fixed
 * _nullGuidBytes pattern for nulls.
 */
using System;

namespace AspeServer.Jadro
{
	[FirstByteSQLTypeIndicator(0x69)]
	public class SQLUniqueidentifierListCreator : SQLListCreator
	{
		private const int UNIT_SIZE = 16;
		private static readonly byte[] _nullGuidBytes =
			new byte[] {80, 97, 116, 114, 105, 99, 101, 32, 76, 117, 109, 117, 109, 98, 97, 33};

		public SQLUniqueidentifierListCreator (): this(16){}


		public SQLUniqueidentifierListCreator(int size): base(checked(16 * size))
		{
		}


		public void AddNull()
		{
			// Reserves UNIT_SIZE bytes before the copy, then moves _ptr past them.
			CheckArrayBounds(UNIT_SIZE);
			_nullGuidBytes.CopyTo(_data, _ptr);
			_ptr = checked(_ptr + UNIT_SIZE);
		}


		public void AddValue(Guid value)
		{
			CheckArrayBounds(UNIT_SIZE);
			value.ToByteArray().CopyTo(_data, _ptr);
			_ptr = checked(_ptr + UNIT_SIZE);
		}


		public override void AddValue(object value)
		{
			if (IsNull(value)) 
			{
				AddNull();
				return;
			}
			// Unboxing throws InvalidCastException for anything that is not a boxed Guid,
			// including strings.
			AddValue((Guid)value);
		}
	}
}
