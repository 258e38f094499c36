/*
 * Appends 8-byte rowversion values under type byte 0x6d. A null entry is written as the fixed
 * _nullRowversion pattern, so a real value equal to that pattern is rejected with
 * BadLuckArgumentException to keep the two distinguishable.
 */
using System;
using System.Linq;

namespace AspeServer.Jadro
{
	[FirstByteSQLTypeIndicator(0x6d)]
	public class SQLRowversionListCreator : SQLListCreator
	{
		private const int UNIT_SIZE = 8;
		private static readonly byte[] _nullRowversion =
			new byte[] {76, 117, 109, 117, 109, 98, 97, 33};

		public SQLRowversionListCreator(): this(16){}

		public SQLRowversionListCreator(int size): base(checked(8 * size))
		{
		}


		public void AddNull()
		{
			CheckArrayBounds(8);
			_nullRowversion.CopyTo(_data, _ptr);
			_ptr = checked(_ptr + 8);
		}


		public void AddValue(byte[] value)
		{
			if (value == null) 
			{
				throw new ArgumentNullException();
			}

			// Any length other than 8 throws before anything is written.
			if (value.Length!= 8) 
			{
				throw new ArgumentException();
			}

			if (value.SequenceEqual(_nullRowversion)) 
			{
				throw new BadLuckArgumentException();
			}

			CheckArrayBounds(8);
			value.CopyTo(_data, _ptr);
			_ptr = checked(_ptr + 8);
		}


		public override void AddValue(object value)
		{
			if (IsNull(value)) 
			{
				AddNull();
				return;
			}
			// A non-null value that is not a byte[] throws InvalidCastException.
			AddValue((byte[])value);
		}
	}
}
