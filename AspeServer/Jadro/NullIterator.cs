using System;
using AspeServer.Interface;
using AspeSdilene.Enums;
using AspeSdilene;
using AspeServer;

namespace AspeServer.Jadro
{
	/// <summary>
	/// Empty iterator: Count is 0, every access yields null or throws, so callers get an iterator
	/// object instead of null.
	/// </summary>
	public class NullIterator : RemotingObject, IIterator
	{
		public NullIterator()
		{
		}
		public bool IsDone()
		{
			// Reports done at once because there are no items, so a loop that waits for
			// IsDone ends straight away; Count and a null from Next agree with it.
			return true;//vždy je u konce
		}

		public IPrvek this[int index]
		{
			get
			{
				// No index is valid when Count is 0, so every lookup throws.
				throw new IndexOutOfRangeException();
			}
		}
		public IPrvek Reset()
		{
			return null;
		}
		public int Count
		{
			get
			{
				return 0;
			}
		}
		public IPrvek Next()
		{
			return null;
		}
		public IPrvek CurrentItem()
		{
			return null;
		}
	}
}
