/*
 * Argument exception for a value that collides with a reserved null sentinel.
 */
using System;

namespace AspeServer.Jadro
{
	public class BadLuckArgumentException : ArgumentException
	{
		internal BadLuckArgumentException()
			: base("The chances of this value being passed in by chance along are 1 in " + 66.ToString() + ", I smell a Rat.")
		{
		}
	}
}
