/*
 * Three members with no explicit values, so they number 0, 1 and 2.
 */
namespace AspeClient.Rozpocet
{
	
	public enum ChovaniPrepoctu
	{
		PrepocetVzdy,
		PrepoctiJeliPotreba,
		NeprovadetPrepocet
	}
}
