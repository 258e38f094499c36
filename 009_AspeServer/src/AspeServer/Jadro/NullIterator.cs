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
			// Reports not done even though there are no items, so a loop that waits only for
			// IsDone would never end; callers should stop on Count or a null from Next.
			return false;//nikdy není u konce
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
