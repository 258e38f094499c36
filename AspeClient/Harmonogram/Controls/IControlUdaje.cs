/*
 * Contract for detail panels that bind to a selected schedule item and later release it.
 */
using AspeClient.Harmonogram.Helper;


namespace AspeClient.Harmonogram.Controls
{
	public interface IControlUdaje
	{
		void SetDataBinding (VybranyPrvekHarmonogramu prvek);

		void ResetDataBinding ();
	}
}
