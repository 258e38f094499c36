/*
 * An expense item (type Vydaj); Create first asks AspeVratInterface for an existing node with this
 * code and builds a new one only when that yields no PohybVydaj.
 */
using AspeSdilene;
using AspeSdilene.Enums;
using AspeServer.Interface;

namespace AspeServer.Jadro
{
	/// <summary>
	/// Summary description for PohybVydaj.
	/// </summary>
	public class PohybVydaj : Pohyb
	{

		public PohybVydaj(int kodPohybu, int kodInvZameru): base(TYP_UZLU.Vydaj,kodPohybu,kodInvZameru)
		{
			
		}
		public static PohybVydaj Create(int kodPohybu, int kodInvZameru)
		{
			PohybVydaj pohyb = AspeVratInterface.VratVytvorenyIPrvek(kodPohybu,TYP_UZLU.Vydaj) as PohybVydaj;
			if(pohyb == null)
				pohyb = new PohybVydaj(kodPohybu,kodInvZameru);
			return pohyb;
		}

	}
}
