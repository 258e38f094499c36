/*
 * Two members with default numbering, so Naklad is 0 and Vykon is 1.
 */
namespace AspeClient.Rozpocet
{
	public enum TypNV
	{
		Naklad,
		Vykon
	}
}
